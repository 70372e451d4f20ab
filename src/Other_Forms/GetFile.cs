/*
 * Dialog that collects an address, a file name, a save-as name and a compress flag, which the
 * caller reads back through the public properties once the dialog returns DialogResult.OK.
 * btnOK_Click is the gate: it must pass before the form closes with OK. Cancel, or Escape through
 * CancelButton, closes it with a Cancel result and skips validation. The properties read the
 * controls directly, and address parses the text again on every read.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.Other_Forms
{
    public class GetFile : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSaveFileName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkCompress;

        /// <summary>
        /// Parses the text box on each read, so it throws FormatException or OverflowException
        /// unless btnOK_Click has already accepted the text; "255" gives 255, while "256" throws.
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

        public string filename
        {
            get
            {
                return this.txtFileName.Text;
            }
            set
            {
                this.txtFileName.Text = value;
            }
        }

        public bool compress
        {
            get
            {
                return this.chkCompress.Checked;
            }
            set
            {
                this.chkCompress.Checked = value;
            }
        }

        public string savefilename
        {
            get
            {
                return this.txtSaveFileName.Text;
            }
            set
            {
                this.txtSaveFileName.Text = value;
            }
        }

        public GetFile()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the address is parsed later, so the two names only have to be non-empty, and
            // the compress box is never checked.
            if (this.txtAddress.Text == "" || this.txtFileName.Text == "" || this.txtSaveFileName.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                try
                {
                    // The parsed value is discarded; this call only tests whether parsing throws,
                    // so "abc" or "-1" reaches the catch and leaves the dialog open.
                    byte.Parse(this.txtAddress.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("One or more parameters are incorrectly formatted.");
                    this.txtAddress.Focus();
                    return;
                }
                // The designer gives btnOK no DialogResult, so this line is the only way to get an
                // OK result; either failed check returns before it.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void GetFile_Load(object sender, EventArgs e)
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
        /// Enter triggers btnOK through AcceptButton, and the address starts at "1", so the
        /// defaults pass the address checks and only the two names need typing.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSaveFileName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkCompress = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(154, 116);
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
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Address:";
            this.txtFileName.Location = new System.Drawing.Point(120, 35);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(190, 20);
            this.txtFileName.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "File name:";
            this.chkCompress.AutoSize = true;
            this.chkCompress.Location = new System.Drawing.Point(120, 61);
            this.chkCompress.Name = "chkCompress";
            this.chkCompress.Size = new System.Drawing.Size(72, 17);
            this.chkCompress.TabIndex = 2;
            this.chkCompress.Text = "Compress";
            this.chkCompress.UseVisualStyleBackColor = true;
            this.txtSaveFileName.Location = new System.Drawing.Point(120, 84);
            this.txtSaveFileName.Name = "txtSaveFileName";
            this.txtSaveFileName.Size = new System.Drawing.Size(190, 20);
            this.txtSaveFileName.TabIndex = 3;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Save as:";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 151);
            this.Controls.Add(this.chkCompress);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSaveFileName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "GetFile";
            this.Text = "Get File";
            this.Load += new System.EventHandler(this.GetFile_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
