/*
 * Modal dialog that gathers a port number, a timeout in milliseconds and a scopes string, and
 * returns them through typed properties that read its text boxes directly. btnOK_Click closes with
 * DialogResult.OK only when port and timeout are present and parse as short and int. Otherwise it
 * shows a message, focuses the port box and stays open. Scopes passes through unchecked and may be
 * empty. Read the properties only after an OK result, because the getters parse the text again on
 * every read.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.M2_Forms
{
    public class Discovery : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTimeout;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtScopes;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// Throws if the text is empty, non-numeric or above 32767; for example "70000" overflows
        /// short.
        /// </summary>
        public short Port
        {
            get
            {
                return short.Parse(this.txtPort.Text);
            }
            set
            {
                this.txtPort.Text = value.ToString();
            }
        }

        public int Timeout
        {
            get
            {
                return int.Parse(this.txtTimeout.Text);
            }
            set
            {
                this.txtTimeout.Text = value.ToString();
            }
        }

        public string Scopes
        {
            get
            {
                return this.txtScopes.Text;
            }
            set
            {
                this.txtScopes.Text = value;
            }
        }

        public Discovery()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.txtPort.Text == "" || this.txtTimeout.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtPort.Focus();
            }
            else
            {
                try
                {
                    // The parse results are discarded; these calls only prove that the Port and
                    // Timeout getters will succeed later.
                    short.Parse(this.txtPort.Text);
                    int.Parse(this.txtTimeout.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("One or more parameters are incorrectly formatted.");
                    this.txtPort.Focus();
                    // Returning here skips setting DialogResult, so the dialog stays open for
                    // correction.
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

        private void Discovery_Load(object sender, EventArgs e)
        {
            this.txtPort.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, sets default texts of 3702 and 5000, and maps Enter to btnOK_Click's
        /// validation through AcceptButton and Esc to a Cancel close through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTimeout = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtScopes = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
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
            this.txtPort.Location = new System.Drawing.Point(120, 9);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(190, 20);
            this.txtPort.TabIndex = 0;
            this.txtPort.Text = "3702";
            this.txtPort.TextAlign = HorizontalAlignment.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Port:";
            this.txtTimeout.Location = new System.Drawing.Point(120, 35);
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.Size = new System.Drawing.Size(190, 20);
            this.txtTimeout.TabIndex = 1;
            this.txtTimeout.Text = "5000";
            this.txtTimeout.TextAlign = HorizontalAlignment.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Timeout (ms):";
            this.txtScopes.Location = new System.Drawing.Point(120, 61);
            this.txtScopes.Name = "txtScopes";
            this.txtScopes.Size = new System.Drawing.Size(190, 20);
            this.txtScopes.TabIndex = 2;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Scopes:";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 128);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtScopes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtTimeout);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.Name = "Discovery";
            this.Text = "Discovery";
            this.Load += new System.EventHandler(this.Discovery_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
