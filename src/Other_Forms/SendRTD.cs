/*
 * Modal dialog that gathers the parameters for sending RTD data: a byte address, a short offset
 * and length, an update-display flag, and a payload. The Text and File radio buttons decide
 * whether the payload is typed text or a file path. The caller reads the public properties after
 * an OK result. btnOK_Click sets that result only after every required field is filled and the
 * three numeric fields parse in their types, so the parsing getters do not throw on approved
 * input.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.Other_Forms
{
    public class SendRTD : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOffset;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLength;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkUpdateDisplay;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbText;
        private System.Windows.Forms.RadioButton rbFile;
        private System.Windows.Forms.TextBox txtData;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Label label6;

        public byte address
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
        /// short.Parse limits the offset to -32768..32767. Negative values pass both here and in
        /// btnOK_Click.
        /// </summary>
        public short offset
        {
            get
            {
                return short.Parse(this.txtOffset.Text);
            }
            set
            {
                this.txtOffset.Text = value.ToString();
            }
        }

        public short length
        {
            get
            {
                return short.Parse(this.txtLength.Text);
            }
            set
            {
                this.txtLength.Text = value.ToString();
            }
        }

        public bool updatedisplay
        {
            get
            {
                return this.chkUpdateDisplay.Checked;
            }
            set
            {
                this.chkUpdateDisplay.Checked = value;
            }
        }

        public string data
        {
            get
            {
                return this.txtData.Text;
            }
            set
            {
                this.txtData.Text = value;
            }
        }

        /// <summary>
        /// The getter returns FILE only when rbFile is checked and TEXT in every other case,
        /// including when neither button is checked. The setter writes both buttons so the pair
        /// stays consistent. Because both sit in the form's own control collection, checking one
        /// also clears the other.
        /// </summary>
        public RTDDataType RTDType
        {
            get
            {
                return this.rbFile.Checked ? RTDDataType.FILE : RTDDataType.TEXT;
            }
            set
            {
                this.rbText.Checked = value == RTDDataType.TEXT;
                this.rbFile.Checked = value == RTDDataType.FILE;
            }
        }

        public string RTDDataFilePath
        {
            get
            {
                return this.txtFilePath.Text;
            }
            set
            {
                this.txtFilePath.Text = value;
            }
        }

        public SendRTD()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The required payload field depends on the mode. With Text chosen only txtData must
            // be filled and txtFilePath may be empty, and with File chosen it is the reverse.
            // Whatever is in the other field is still returned by data or RTDDataFilePath.
            if (this.txtAddress.Text == "" || this.txtOffset.Text == "" || this.txtLength.Text == "" || (this.rbText.Checked && this.txtData.Text == "") || (this.rbFile.Checked && this.txtFilePath.Text == ""))
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                try
                {
                    // All three parses share one try, so the first failure, such as a length of
                    // "40000" overflowing short, skips the rest and shows one shared message.
                    byte.Parse(this.txtAddress.Text);
                    short.Parse(this.txtOffset.Text);
                    short.Parse(this.txtLength.Text);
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void SendRTD_Load(object sender, EventArgs e)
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
            this.txtOffset = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkUpdateDisplay = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rbText = new System.Windows.Forms.RadioButton();
            this.rbFile = new System.Windows.Forms.RadioButton();
            this.txtData = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 231);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(154, 231);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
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
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Address:";
            this.txtOffset.Location = new System.Drawing.Point(120, 35);
            this.txtOffset.Name = "txtOffset";
            this.txtOffset.Size = new System.Drawing.Size(190, 20);
            this.txtOffset.TabIndex = 1;
            this.txtOffset.Text = "0";
            this.txtOffset.TextAlign = HorizontalAlignment.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Offset:";
            this.txtLength.Location = new System.Drawing.Point(120, 61);
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new System.Drawing.Size(190, 20);
            this.txtLength.TabIndex = 2;
            this.txtLength.Text = "0";
            this.txtLength.TextAlign = HorizontalAlignment.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Length:";
            this.chkUpdateDisplay.AutoSize = true;
            this.chkUpdateDisplay.Checked = true;
            this.chkUpdateDisplay.CheckState = CheckState.Checked;
            this.chkUpdateDisplay.Location = new System.Drawing.Point(120, 87);
            this.chkUpdateDisplay.Name = "chkUpdateDisplay";
            this.chkUpdateDisplay.Size = new System.Drawing.Size(96, 17);
            this.chkUpdateDisplay.TabIndex = 3;
            this.chkUpdateDisplay.Text = "Update display";
            this.chkUpdateDisplay.UseVisualStyleBackColor = true;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Data type:";
            this.rbText.AutoSize = true;
            this.rbText.Checked = true;
            this.rbText.Location = new System.Drawing.Point(120, 110);
            this.rbText.Name = "rbText";
            this.rbText.Size = new System.Drawing.Size(46, 17);
            this.rbText.TabIndex = 4;
            this.rbText.TabStop = true;
            this.rbText.Text = "Text";
            this.rbText.UseVisualStyleBackColor = true;
            this.rbFile.AutoSize = true;
            this.rbFile.Location = new System.Drawing.Point(200, 110);
            this.rbFile.Name = "rbFile";
            this.rbFile.Size = new System.Drawing.Size(41, 17);
            this.rbFile.TabIndex = 5;
            this.rbFile.Text = "File";
            this.rbFile.UseVisualStyleBackColor = true;
            this.txtData.Location = new System.Drawing.Point(120, 133);
            this.txtData.Multiline = true;
            this.txtData.Name = "txtData";
            this.txtData.ScrollBars = ScrollBars.Vertical;
            this.txtData.Size = new System.Drawing.Size(190, 60);
            this.txtData.TabIndex = 6;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 133);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Data:";
            this.txtFilePath.Location = new System.Drawing.Point(120, 199);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(190, 20);
            this.txtFilePath.TabIndex = 7;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 199);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "File path:";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 266);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtFilePath);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.rbFile);
            this.Controls.Add(this.rbText);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkUpdateDisplay);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtLength);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOffset);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "SendRTD";
            this.Text = "Send RTD";
            this.Load += new System.EventHandler(this.SendRTD_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
