/*
 * A reusable one-field prompt dialog. Callers set the label through Param1Label, can preload
 * Param1, show the form, and read Param1 back after an OK result. OK closes the form only when the
 * text box is not empty; otherwise it warns and refocuses the field. Cancel and Escape close it
 * with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.DM100_Forms
{
    public class DM100GenericForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtParam1;
        private System.Windows.Forms.Label lblParam1;

        public string Param1Label
        {
            get
            {
                return this.lblParam1.Text;
            }
            set
            {
                this.lblParam1.Text = value;
            }
        }

        public string Param1
        {
            get
            {
                return this.txtParam1.Text;
            }
            set
            {
                this.txtParam1.Text = value;
            }
        }

        public DM100GenericForm()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the exact empty string is rejected, so a field holding just spaces passes and
            // comes back as typed.
            if (this.txtParam1.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtParam1.Focus();
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void DM100GenericForm_Load(object sender, EventArgs e)
        {
            this.txtParam1.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOK gets no DialogResult here, so Enter or a click runs btnOK_Click, and only that
        /// handler closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtParam1 = new System.Windows.Forms.TextBox();
            this.lblParam1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 41);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(154, 41);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.txtParam1.Location = new System.Drawing.Point(120, 9);
            this.txtParam1.Name = "txtParam1";
            this.txtParam1.Size = new System.Drawing.Size(190, 20);
            this.txtParam1.TabIndex = 0;
            this.lblParam1.AutoSize = true;
            this.lblParam1.Location = new System.Drawing.Point(12, 12);
            this.lblParam1.Name = "lblParam1";
            this.lblParam1.Size = new System.Drawing.Size(58, 13);
            this.lblParam1.TabIndex = 3;
            this.lblParam1.Text = "Parameter:";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 76);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtParam1);
            this.Controls.Add(this.lblParam1);
            this.MaximizeBox = false;
            this.Name = "DM100GenericForm";
            this.Text = "DM100";
            this.Load += new System.EventHandler(this.DM100GenericForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
