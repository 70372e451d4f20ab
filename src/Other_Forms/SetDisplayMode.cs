/*
 * Modal dialog that chooses a display mode and a test pattern for the unit at a byte address, plus
 * a retry count. The two drop-downs map their list positions straight to V15NetLib enum values.
 * The address and retries text boxes are parsed when read. btnOK_Click confirms that both parse
 * before returning DialogResult.OK, after which the caller reads the properties.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.Other_Forms
{
    public class SetDisplayMode : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbDisplayMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbTestPattern;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtRetries;
        private System.Windows.Forms.Label label4;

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
        /// The cast uses SelectedIndex as the enum's numeric value, so the order of the items added
        /// in InitializeComponent must follow the DisplayMode values. Reordering or inserting a
        /// list entry changes which mode is returned. Setting a mode whose value lies beyond the 12
        /// items throws.
        /// </summary>
        public V15NetLib.DisplayMode displaymode
        {
            get
            {
                return (V15NetLib.DisplayMode) this.cmbDisplayMode.SelectedIndex;
            }
            set
            {
                this.cmbDisplayMode.SelectedIndex = (int) value;
            }
        }

        /// <summary>
        /// Uses the same position-to-value cast as displaymode, over the 20 test pattern entries.
        /// The pattern is returned whatever display mode is selected.
        /// </summary>
        public V15NetLib.M2DisplayTestPattern testpattern
        {
            get
            {
                return (V15NetLib.M2DisplayTestPattern) this.cmbTestPattern.SelectedIndex;
            }
            set
            {
                this.cmbTestPattern.SelectedIndex = (int) value;
            }
        }

        public ushort Retries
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

        public SetDisplayMode()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.txtAddress.Text == "" || this.txtRetries.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                try
                {
                    byte.Parse(this.txtAddress.Text);
                    // Retries must fit a ushort, 0 to 65535, so "-1" or "70000" fails here and
                    // shows the format message.
                    ushort.Parse(this.txtRetries.Text);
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

        private void SetDisplayMode_Load(object sender, EventArgs e)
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
            this.cmbDisplayMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbTestPattern = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRetries = new System.Windows.Forms.TextBox();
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
            this.cmbDisplayMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDisplayMode.FormattingEnabled = true;
            this.cmbDisplayMode.Items.AddRange(new object[12]
            {
                "Boot",
                "Debug",
                "Defrag",
                "Dip Switch Test Pattern",
                "Driver Error",
                "Edit",
                "Normal",
                "Pixel Test",
                "Reinitialize File System",
                "Reset",
                "Standby",
                "Test Pattern"
            });
            this.cmbDisplayMode.Location = new System.Drawing.Point(120, 35);
            this.cmbDisplayMode.Name = "cmbDisplayMode";
            this.cmbDisplayMode.Size = new System.Drawing.Size(190, 21);
            this.cmbDisplayMode.TabIndex = 1;
            this.cmbDisplayMode.SelectedIndex = 6;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Display mode:";
            this.cmbTestPattern.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTestPattern.FormattingEnabled = true;
            this.cmbTestPattern.Items.AddRange(new object[20]
            {
                "All Blue On",
                "All Green On",
                "All Off",
                "All On",
                "All Red On",
                "All White On",
                "Cycle Boot Sequence",
                "Cycle Patterns",
                "Logo",
                "Even Diagonals",
                "Even Horizontal Bars",
                "Even Vertical Bars",
                "Loop Boot Sequence",
                "Module Numbers",
                "Odd Diagonals",
                "Odd Horizontal Bars",
                "Odd Vertical Bars",
                "Rotate Columns",
                "Rotate Rows",
                "Gradient"
            });
            this.cmbTestPattern.Location = new System.Drawing.Point(120, 61);
            this.cmbTestPattern.Name = "cmbTestPattern";
            this.cmbTestPattern.Size = new System.Drawing.Size(190, 21);
            this.cmbTestPattern.TabIndex = 2;
            this.cmbTestPattern.SelectedIndex = 0;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Test pattern:";
            this.txtRetries.Location = new System.Drawing.Point(120, 87);
            this.txtRetries.Name = "txtRetries";
            this.txtRetries.Size = new System.Drawing.Size(190, 20);
            this.txtRetries.TabIndex = 3;
            this.txtRetries.Text = "3";
            this.txtRetries.TextAlign = HorizontalAlignment.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Retries:";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 154);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtRetries);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbTestPattern);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbDisplayMode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.Name = "SetDisplayMode";
            this.Text = "Set Display Mode";
            this.Load += new System.EventHandler(this.SetDisplayMode_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
