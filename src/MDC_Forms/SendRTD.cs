/*
 * Modal dialog that collects the parameters for sending RTD data: an address, an offset, a length,
 * and either inline text or a file path, chosen with two radio buttons. The caller reads the typed
 * properties only after the form returns DialogResult OK. Those properties parse the text boxes on
 * every read, and btnOK_Click checks that text with the same Parse calls first.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.MDC_Forms
{
    public class SendRTD : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.RadioButton rdoText;
        private System.Windows.Forms.RadioButton rdoFile;
        private System.Windows.Forms.TextBox txtOffset;
        private System.Windows.Forms.TextBox txtLength;
        private System.Windows.Forms.TextBox txtData;
        private System.Windows.Forms.TextBox txtRTDDataFilePath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Parses on every read, so it throws FormatException on non-numeric text and
        /// OverflowException outside 0 to 255.
        /// </summary>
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
        /// Reads as TEXT unless the File radio is checked; the setter writes both radios from the
        /// one value.
        /// </summary>
        public RTDDataType RTDType
        {
            get
            {
                return this.rdoFile.Checked ? RTDDataType.FILE : RTDDataType.TEXT;
            }
            set
            {
                this.rdoText.Checked = value == RTDDataType.TEXT;
                this.rdoFile.Checked = value == RTDDataType.FILE;
            }
        }

        public short Offset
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

        /// <summary>
        /// Length has no default text, so the user must type it before OK succeeds.
        /// </summary>
        public short Length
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

        public string Data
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

        public string RTDDataFilePath
        {
            get
            {
                return this.txtRTDDataFilePath.Text;
            }
            set
            {
                this.txtRTDDataFilePath.Text = value;
            }
        }

        public SendRTD()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The dialog stays open on either failure because btnOK has no DialogResult of its own;
        /// only the assignment below closes it with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Data is required only in Text mode and the file path only in File mode, and neither
            // is format-checked.
            if (this.txtAddress.Text == "" || this.txtOffset.Text == "" || this.txtLength.Text == "" || (this.rdoText.Checked && this.txtData.Text == "") || (this.rdoFile.Checked && this.txtRTDDataFilePath.Text == ""))
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                // The results are discarded: these parses only prove the values fit their property
                // types, e.g. an address of 300 throws OverflowException and lands in the catch.
                try
                {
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

        /// <summary>
        /// The defaults are address 1, offset 0 and the Text radio. AcceptButton maps Enter to
        /// btnOK, and CancelButton maps Escape to btnCancel, whose own DialogResult of Cancel also
        /// closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.rdoText = new System.Windows.Forms.RadioButton();
            this.rdoFile = new System.Windows.Forms.RadioButton();
            this.txtOffset = new System.Windows.Forms.TextBox();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.txtData = new System.Windows.Forms.TextBox();
            this.txtRTDDataFilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(154, 176);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Address:";
            this.txtAddress.Location = new System.Drawing.Point(120, 12);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(190, 20);
            this.txtAddress.TabIndex = 0;
            this.txtAddress.Text = "1";
            this.txtAddress.TextAlign = HorizontalAlignment.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "RTD type:";
            this.rdoText.AutoSize = true;
            this.rdoText.Checked = true;
            this.rdoText.Location = new System.Drawing.Point(120, 40);
            this.rdoText.Name = "rdoText";
            this.rdoText.Size = new System.Drawing.Size(44, 17);
            this.rdoText.TabIndex = 1;
            this.rdoText.TabStop = true;
            this.rdoText.Text = "Text";
            this.rdoText.UseVisualStyleBackColor = true;
            this.rdoFile.AutoSize = true;
            this.rdoFile.Location = new System.Drawing.Point(200, 40);
            this.rdoFile.Name = "rdoFile";
            this.rdoFile.Size = new System.Drawing.Size(44, 17);
            this.rdoFile.TabIndex = 2;
            this.rdoFile.Text = "File";
            this.rdoFile.UseVisualStyleBackColor = true;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Offset:";
            this.txtOffset.Location = new System.Drawing.Point(120, 64);
            this.txtOffset.Name = "txtOffset";
            this.txtOffset.Size = new System.Drawing.Size(190, 20);
            this.txtOffset.TabIndex = 3;
            this.txtOffset.Text = "0";
            this.txtOffset.TextAlign = HorizontalAlignment.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Length:";
            this.txtLength.Location = new System.Drawing.Point(120, 90);
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new System.Drawing.Size(190, 20);
            this.txtLength.TabIndex = 4;
            this.txtLength.TextAlign = HorizontalAlignment.Right;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 119);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Data:";
            this.txtData.Location = new System.Drawing.Point(120, 116);
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(190, 20);
            this.txtData.TabIndex = 5;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "File path:";
            this.txtRTDDataFilePath.Location = new System.Drawing.Point(120, 142);
            this.txtRTDDataFilePath.Name = "txtRTDDataFilePath";
            this.txtRTDDataFilePath.Size = new System.Drawing.Size(190, 20);
            this.txtRTDDataFilePath.TabIndex = 6;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 211);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtRTDDataFilePath);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.txtLength);
            this.Controls.Add(this.txtOffset);
            this.Controls.Add(this.rdoFile);
            this.Controls.Add(this.rdoText);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendRTD";
            this.Text = "Send RTD";
            this.Load += new System.EventHandler(this.SendRTD_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
