/*
 * Prompts for a dimming mode and an integer level and exposes them as a Dimming value and an int.
 * The mode drop-down lists Manual then Auto, matching the Dimming enum, so the selected index
 * converts straight to the enum. OK closes the form only when both entries are present and the
 * level parses as an int. Otherwise it warns, refocuses a field and leaves the form open.
 */
using System;
using System.Windows.Forms;
using AutomatedScriptUtility.DM100_Commands;

namespace AutomatedScriptUtility.DM100_Forms
{
    public class DM100SetDimmingForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cmbMode;
        private System.Windows.Forms.TextBox txtLevel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        public Dimming Mode
        {
            get
            {
                // Index 0 gives Dimming.manual and 1 gives auto; reordering either the items or
                // the enum breaks this mapping.
                return (Dimming) this.cmbMode.SelectedIndex;
            }
            set
            {
                this.cmbMode.SelectedIndex = (int) value;
            }
        }

        public int Level
        {
            get
            {
                // This throws on non-numeric text, so read it only after an OK result, when
                // btnOK_Click has already parsed the text. For example, ' 42' yields 42.
                return int.Parse(this.txtLevel.Text);
            }
            set
            {
                this.txtLevel.Text = value.ToString();
            }
        }

        public DM100SetDimmingForm()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.cmbMode.Text == "" || this.txtLevel.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.cmbMode.Focus();
            }
            else
            {
                try
                {
                    // The result is discarded; the call only checks that the text parses. A value
                    // outside the int range also fails here and is caught below.
                    int.Parse(this.txtLevel.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("One or more parameters are incorrectly formatted.");
                    this.txtLevel.Focus();
                    return;
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void DM100SetDimmingForm_Load(object sender, EventArgs e)
        {
            this.cmbMode.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cmbMode = new System.Windows.Forms.ComboBox();
            this.txtLevel = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 67);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(154, 67);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.cmbMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMode.FormattingEnabled = true;
            this.cmbMode.Items.AddRange(new object[2]
            {
                "Manual",
                "Auto"
            });
            this.cmbMode.Location = new System.Drawing.Point(120, 9);
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Size = new System.Drawing.Size(190, 21);
            this.cmbMode.TabIndex = 0;
            this.cmbMode.SelectedIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Mode:";
            this.txtLevel.Location = new System.Drawing.Point(120, 36);
            this.txtLevel.Name = "txtLevel";
            this.txtLevel.Size = new System.Drawing.Size(190, 20);
            this.txtLevel.TabIndex = 1;
            this.txtLevel.TextAlign = HorizontalAlignment.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Level:";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 102);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLevel);
            this.Controls.Add(this.cmbMode);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.Name = "DM100SetDimmingForm";
            this.Text = "Set Intensity";
            this.Load += new System.EventHandler(this.DM100SetDimmingForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
