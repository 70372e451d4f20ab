/*
 * Gathers an address, a dimming type and a dimming level in a modal dialog. The properties parse
 * or cast the control values on every read. btnOK_Click closes with OK only when every input is
 * filled, the address parses as a byte and the level parses as a short; otherwise it shows a
 * message and keeps the dialog open.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.MDC_Forms
{
    public class SetDimming : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.TextBox txtDimmingLevel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// The text is parsed on every read and throws for non-numeric text or values outside
        /// 0–255.
        /// </summary>
        public byte Address
        {
            get
            {
                return byte.Parse(this.txtAddress.Text);
            }
            set
            {
                this.txtAddress.Text = value.ToString();
            }
        }

        /// <summary>
        /// The enum is cast from the list position: "Auto" 0, "Manual" 1, "Schedule" 2. Setting a
        /// value outside 0–2 makes SelectedIndex throw.
        /// </summary>
        public V15NetLib.DimmingType Type
        {
            get
            {
                return (V15NetLib.DimmingType) this.cmbType.SelectedIndex;
            }
            set
            {
                this.cmbType.SelectedIndex = (int) value;
            }
        }

        /// <summary>
        /// The text is parsed as a short, so "40000" throws on read.
        /// </summary>
        public short DimmingLevel
        {
            get
            {
                return short.Parse(this.txtDimmingLevel.Text);
            }
            set
            {
                this.txtDimmingLevel.Text = value.ToString();
            }
        }

        public SetDimming()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Enter triggers this handler through AcceptButton, and btnOK carries no DialogResult, so
        /// a failed check leaves the form open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.txtAddress.Text == "" || this.cmbType.Text == "" || this.txtDimmingLevel.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                // These trial parses match the getter types, so after OK neither Address nor
                // DimmingLevel throws when read.
                try
                {
                    byte.Parse(this.txtAddress.Text);
                    short.Parse(this.txtDimmingLevel.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("One or more parameters are incorrectly formatted.");
                    this.txtAddress.Focus();
                    return;
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Escape also reaches this handler, through CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void SetDimming_Load(object sender, EventArgs e)
        {
            this.txtAddress.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Address starts at "1", the type at index 0 ("Auto") and the level empty, so a level must
        /// be entered before OK succeeds. Tab order runs through the three inputs, then OK and
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.txtDimmingLevel = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 98);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(154, 98);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.txtAddress.Location = new System.Drawing.Point(120, 12);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(190, 20);
            this.txtAddress.TabIndex = 0;
            this.txtAddress.Text = "1";
            this.txtAddress.TextAlign = HorizontalAlignment.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Address:";
            this.cmbType.Location = new System.Drawing.Point(120, 38);
            this.cmbType.Name = "cmbType";
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[3]
            {
                "Auto",
                "Manual",
                "Schedule"
            });
            this.cmbType.Size = new System.Drawing.Size(190, 21);
            this.cmbType.TabIndex = 1;
            this.cmbType.SelectedIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Dimming type:";
            this.txtDimmingLevel.Location = new System.Drawing.Point(120, 64);
            this.txtDimmingLevel.Name = "txtDimmingLevel";
            this.txtDimmingLevel.Size = new System.Drawing.Size(190, 20);
            this.txtDimmingLevel.TabIndex = 2;
            this.txtDimmingLevel.TextAlign = HorizontalAlignment.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Dimming level:";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 133);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDimmingLevel);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetDimming";
            this.Text = "Set Dimming";
            this.Load += new System.EventHandler(this.SetDimming_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
