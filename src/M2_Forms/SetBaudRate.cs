/*
 * Modal dialog that gathers a device address, a baud rate and whether to apply it, exposing them
 * as typed properties read live from its controls. The baud rate box offers eight common rates but
 * stays editable, so any integer text is accepted. btnOK_Click requires address and baud rate to
 * be non-empty and to parse as byte and int before it closes with DialogResult.OK. Failures show a
 * message and refocus the address box.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.M2_Forms
{
    public class SetBaudRate : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbBaudRate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkApplyBaudRate;

        /// <summary>
        /// Byte range is 0 to 255, so "256" throws here and is rejected by btnOK_Click.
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

        public int BaudRate
        {
            get
            {
                // Reads Text rather than the selected item, so a typed value such as 250000 is
                // returned as is.
                return int.Parse(this.cmbBaudRate.Text);
            }
            set
            {
                this.cmbBaudRate.Text = value.ToString();
            }
        }

        /// <summary>
        /// Not validated; the checkbox starts unchecked, so this reads false unless the user ticks
        /// it.
        /// </summary>
        public bool ApplyBaudRate
        {
            get
            {
                return this.chkApplyBaudRate.Checked;
            }
            set
            {
                this.chkApplyBaudRate.Checked = value;
            }
        }

        public SetBaudRate()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.txtAddress.Text == "" || this.cmbBaudRate.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                try
                {
                    byte.Parse(this.txtAddress.Text);
                    int.Parse(this.cmbBaudRate.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("One or more parameters are incorrectly formatted.");
                    this.txtAddress.Focus();
                    // Leaves DialogResult unset so the form stays open.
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

        private void SetBaudRate_Load(object sender, EventArgs e)
        {
            this.txtAddress.Focus();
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
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkApplyBaudRate = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 93);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(154, 93);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.txtAddress.Location = new System.Drawing.Point(120, 9);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(190, 20);
            this.txtAddress.TabIndex = 0;
            this.txtAddress.Text = "1";
            this.txtAddress.TextAlign = HorizontalAlignment.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Address:";
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Items.AddRange(new object[8]
            {
                "1200",
                "2400",
                "4800",
                "9600",
                "19200",
                "38400",
                "57600",
                "115200"
            });
            this.cmbBaudRate.Location = new System.Drawing.Point(120, 35);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Size = new System.Drawing.Size(190, 21);
            this.cmbBaudRate.TabIndex = 1;
            this.cmbBaudRate.Text = "9600";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Baud rate:";
            this.chkApplyBaudRate.AutoSize = true;
            this.chkApplyBaudRate.Location = new System.Drawing.Point(120, 61);
            this.chkApplyBaudRate.Name = "chkApplyBaudRate";
            this.chkApplyBaudRate.Size = new System.Drawing.Size(103, 17);
            this.chkApplyBaudRate.TabIndex = 2;
            this.chkApplyBaudRate.Text = "Apply baud rate";
            this.chkApplyBaudRate.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 128);
            this.Controls.Add(this.chkApplyBaudRate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbBaudRate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.Name = "SetBaudRate";
            this.Text = "Set Baud Rate";
            this.Load += new System.EventHandler(this.SetBaudRate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
