/*
 * Modal dialog that collects an address, a clear-memory value and a retry count; the boxes start
 * at 1, 0 and 3. Each public property parses or formats its text box on every access. btnOK_Click
 * closes with OK only when all three boxes are non-empty and parse as byte, byte and ushort, so a
 * caller that reads the properties after OK gets no exception.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.Other_Forms
{
    public class Reset : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtClearMemory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRetries;
        private System.Windows.Forms.Label label3;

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
        /// Limited to 0–255, like the address; "-1" or "256" makes the getter throw.
        /// </summary>
        public byte clearmemory
        {
            get
            {
                return byte.Parse(this.txtClearMemory.Text);
            }
            set
            {
                this.txtClearMemory.Text = value.ToString();
            }
        }

        /// <summary>
        /// Accepts 0 to 65535; for example, "70000" or "-1" makes ushort.Parse throw.
        /// </summary>
        public ushort retries
        {
            get
            {
                return ushort.Parse(this.txtRetries.Text);
            }
            set
            {
                this.txtRetries.Text = value.ToString();
            }
        }

        public Reset()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.txtAddress.Text == "" || this.txtClearMemory.Text == "" || this.txtRetries.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                // All three parses share one catch. The message therefore cannot name the failing
                // field, and focus always returns to the address box. For example, retries "x"
                // with a valid address still puts the cursor in the address.
                try
                {
                    byte.Parse(this.txtAddress.Text);
                    byte.Parse(this.txtClearMemory.Text);
                    ushort.Parse(this.txtRetries.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("One or more parameters are incorrectly formatted.");
                    this.txtAddress.Focus();
                    return;
                }
                // Closing with OK is what tells the caller that the three getters will not throw.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void Reset_Load(object sender, EventArgs e)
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
        /// Enter triggers btnOK_Click through AcceptButton, and Esc triggers btnCancel through
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtClearMemory = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRetries = new System.Windows.Forms.TextBox();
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
            this.label1.TabIndex = 5;
            this.label1.Text = "Address:";
            this.txtClearMemory.Location = new System.Drawing.Point(120, 35);
            this.txtClearMemory.Name = "txtClearMemory";
            this.txtClearMemory.Size = new System.Drawing.Size(190, 20);
            this.txtClearMemory.TabIndex = 1;
            this.txtClearMemory.Text = "0";
            this.txtClearMemory.TextAlign = HorizontalAlignment.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Clear memory:";
            this.txtRetries.Location = new System.Drawing.Point(120, 61);
            this.txtRetries.Name = "txtRetries";
            this.txtRetries.Size = new System.Drawing.Size(190, 20);
            this.txtRetries.TabIndex = 2;
            this.txtRetries.Text = "3";
            this.txtRetries.TextAlign = HorizontalAlignment.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Retries:";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 128);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtRetries);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtClearMemory);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "Reset";
            this.Text = "Reset Display";
            this.Load += new System.EventHandler(this.Reset_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
