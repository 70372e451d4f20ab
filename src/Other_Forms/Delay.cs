/*
 * Shows a dialog that collects a delay in milliseconds and an optional reconnect flag. Callers can
 * preset the properties and, once DialogResult is OK, read them back. btnOK_Click keeps the dialog
 * open until the text parses as an Int32, so after an OK result the milliseconds getter will not
 * throw. AllowReconnection both hides the checkbox and masks Reconnect, so the two properties
 * should be read together.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.Other_Forms
{
    public class Delay : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtMilliseconds;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkReconnect;
        /// <summary>
        /// Defaults to true, so the checkbox counts until AllowReconnection turns it off.
        /// </summary>
        private bool allowReconnection = true;

        public int milliseconds
        {
            get
            {
                // Parses on every read, so non-numeric text throws FormatException. After an OK
                // result the text has already passed the same parse.
                return int.Parse(this.txtMilliseconds.Text);
            }
            set
            {
                this.txtMilliseconds.Text = value.ToString();
            }
        }

        public bool Reconnect
        {
            get
            {
                // With allowReconnection false this returns false even when the box is checked.
                return this.allowReconnection && this.chkReconnect.Checked;
            }
            set
            {
                this.chkReconnect.Checked = value;
            }
        }

        public bool AllowReconnection
        {
            get
            {
                return this.allowReconnection;
            }
            set
            {
                this.allowReconnection = value;
                // Hiding the box stops users from ticking an option the Reconnect getter would
                // ignore anyway.
                this.chkReconnect.Visible = value;
            }
        }

        public Delay()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// btnOK has no DialogResult of its own, so returning without setting one leaves the dialog
        /// open for correction.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.txtMilliseconds.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtMilliseconds.Focus();
            }
            else
            {
                try
                {
                    // Only tests that the text is an Int32 and discards the value: "1000" passes,
                    // while "1.5" or "abc" is rejected.
                    int.Parse(this.txtMilliseconds.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("One or more parameters are incorrectly formatted.");
                    this.txtMilliseconds.Focus();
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

        private void Delay_Load(object sender, EventArgs e)
        {
            this.txtMilliseconds.Focus();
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
            this.txtMilliseconds = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkReconnect = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(154, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.txtMilliseconds.Location = new System.Drawing.Point(120, 9);
            this.txtMilliseconds.Name = "txtMilliseconds";
            this.txtMilliseconds.Size = new System.Drawing.Size(190, 20);
            this.txtMilliseconds.TabIndex = 0;
            this.txtMilliseconds.Text = "1000";
            this.txtMilliseconds.TextAlign = HorizontalAlignment.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Delay (ms):";
            this.chkReconnect.AutoSize = true;
            this.chkReconnect.Location = new System.Drawing.Point(120, 35);
            this.chkReconnect.Name = "chkReconnect";
            this.chkReconnect.Size = new System.Drawing.Size(78, 17);
            this.chkReconnect.TabIndex = 1;
            this.chkReconnect.Text = "Reconnect";
            this.chkReconnect.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 99);
            this.Controls.Add(this.chkReconnect);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtMilliseconds);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "Delay";
            this.Text = "Delay";
            this.Load += new System.EventHandler(this.Delay_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
