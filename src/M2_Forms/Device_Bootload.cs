/*
 * Dialog for the four inputs of a device bootload: display address, device address, option byte
 * and file name. OK first requires every box to be non-empty, then parses the address and option
 * as bytes and the device address as a ushort. Only when all three parses succeed does it close
 * with DialogResult.OK. The file name is checked only for emptiness, so a path that does not exist
 * is accepted here and fails later when the file is read. Cancel, Escape and closing the window
 * give a result other than OK, and reading the parsing properties then can throw.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.M2_Forms
{
    public class Device_Bootload : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDeviceAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtOption;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtFilename;
        private System.Windows.Forms.Label label4;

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

        public ushort DeviceAddress
        {
            get
            {
                // ushort.Parse accepts 0–65535, so "70000" throws an overflow here if this is read
                // without a validated OK.
                return ushort.Parse(this.txtDeviceAddress.Text);
            }
            set
            {
                this.txtDeviceAddress.Text = value.ToString();
            }
        }

        public byte Option
        {
            get
            {
                return byte.Parse(this.txtOption.Text);
            }
            set
            {
                this.txtOption.Text = value.ToString();
            }
        }

        public string Filename
        {
            get
            {
                return this.txtFilename.Text;
            }
            set
            {
                this.txtFilename.Text = value;
            }
        }

        public Device_Bootload()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Compares only with the empty string, so a box holding just spaces passes here; in a
            // number box the parse below then rejects it, but a file name of spaces is accepted.
            if (this.txtAddress.Text == "" || this.txtDeviceAddress.Text == "" || this.txtOption.Text == "" || this.txtFilename.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                try
                {
                    byte.Parse(this.txtAddress.Text);
                    // This check uses the same parse as the DeviceAddress getter, so text that
                    // passes here parses again when the caller reads the property.
                    ushort.Parse(this.txtDeviceAddress.Text);
                    byte.Parse(this.txtOption.Text);
                }
                catch (Exception)
                {
                    // One message covers every parse failure, and focus returns to the address box
                    // even when the device address or option box was the one at fault.
                    MessageBox.Show("One or more parameters are incorrectly formatted.");
                    this.txtAddress.Focus();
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

        private void Device_Bootload_Load(object sender, EventArgs e)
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
        /// Tab order runs through the address, device address, option and file name boxes, then OK,
        /// then Cancel. The address box starts at "1", the option box at "0", and the device
        /// address and file name boxes empty, so OK fails until both of those are filled.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDeviceAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOption = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 119);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(154, 119);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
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
            this.label1.TabIndex = 6;
            this.label1.Text = "Address:";
            this.txtDeviceAddress.Location = new System.Drawing.Point(120, 35);
            this.txtDeviceAddress.Name = "txtDeviceAddress";
            this.txtDeviceAddress.Size = new System.Drawing.Size(190, 20);
            this.txtDeviceAddress.TabIndex = 1;
            this.txtDeviceAddress.TextAlign = HorizontalAlignment.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Device address:";
            this.txtOption.Location = new System.Drawing.Point(120, 61);
            this.txtOption.Name = "txtOption";
            this.txtOption.Size = new System.Drawing.Size(190, 20);
            this.txtOption.TabIndex = 2;
            this.txtOption.Text = "0";
            this.txtOption.TextAlign = HorizontalAlignment.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Option:";
            this.txtFilename.Location = new System.Drawing.Point(120, 87);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(190, 20);
            this.txtFilename.TabIndex = 3;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "File name:";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 154);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtFilename);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtOption);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDeviceAddress);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.Name = "Device_Bootload";
            this.Text = "Device Bootload";
            this.Load += new System.EventHandler(this.Device_Bootload_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
