/*
 * Collects a product id, a description and an abbreviation in three text fields and exposes each
 * as a string property. Callers can preload the fields through the setters, show the form, and
 * read the properties after an OK result. OK closes the form only when all three fields are
 * non-empty. None of them is parsed or length-checked, so the text comes back exactly as typed.
 * Cancel and Escape close the form with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.DM100_Forms
{
    public class DM100SetProductDescriptionForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtProductId;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtAbbreviation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;

        public string ProductId
        {
            get
            {
                return this.txtProductId.Text;
            }
            set
            {
                this.txtProductId.Text = value;
            }
        }

        public string Description
        {
            get
            {
                return this.txtDescription.Text;
            }
            set
            {
                this.txtDescription.Text = value;
            }
        }

        public string Abbreviation
        {
            get
            {
                return this.txtAbbreviation.Text;
            }
            set
            {
                this.txtAbbreviation.Text = value;
            }
        }

        public DM100SetProductDescriptionForm()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Any one empty field fails the check, and focus returns to the product id field
            // rather than to the empty one. Text of only spaces counts as filled.
            if (this.txtProductId.Text == "" || this.txtDescription.Text == "" || this.txtAbbreviation.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtProductId.Focus();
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

        private void DM100SetProductDescriptionForm_Load(object sender, EventArgs e)
        {
            this.txtProductId.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOK has no DialogResult of its own, so Enter or a click runs btnOK_Click, and only
        /// that handler decides whether the form closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtProductId = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtAbbreviation = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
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
            this.txtProductId.Location = new System.Drawing.Point(120, 9);
            this.txtProductId.Name = "txtProductId";
            this.txtProductId.Size = new System.Drawing.Size(190, 20);
            this.txtProductId.TabIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Product Id:";
            this.txtDescription.Location = new System.Drawing.Point(120, 36);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(190, 20);
            this.txtDescription.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Description:";
            this.txtAbbreviation.Location = new System.Drawing.Point(120, 63);
            this.txtAbbreviation.Name = "txtAbbreviation";
            this.txtAbbreviation.Size = new System.Drawing.Size(190, 20);
            this.txtAbbreviation.TabIndex = 2;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Abbreviation:";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 128);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAbbreviation);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtProductId);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.Name = "DM100SetProductDescriptionForm";
            this.Text = "Set Product Description";
            this.Load += new System.EventHandler(this.DM100SetProductDescriptionForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
