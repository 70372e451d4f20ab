/*
 * Gathers an address, a graphic file name, a width, a height and a display color choice in a modal
 * dialog. The OK handler requires all five inputs, then checks that the address parses as a byte
 * and both dimensions as 16-bit integers. Only after that does it close with DialogResult.OK. Any
 * failure shows a message and keeps the dialog open with focus on the address box. The typed
 * properties parse the text again on each read, so they are guaranteed not to throw only after an
 * OK result.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.MDC_Forms
{
    public class SendGraphic : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.TextBox txtGraphicName;
        private System.Windows.Forms.TextBox txtGraphicWidth;
        private System.Windows.Forms.TextBox txtGraphicHeight;
        private System.Windows.Forms.ComboBox cmbColorTechnology;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;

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

        public string GraphicName
        {
            get
            {
                return this.txtGraphicName.Text;
            }
            set
            {
                this.txtGraphicName.Text = value;
            }
        }

        /// <summary>
        /// short.Parse accepts -32768 to 32767. "40000" overflows, and "12.5" is a format error.
        /// </summary>
        public short GraphicWidth
        {
            get
            {
                return short.Parse(this.txtGraphicWidth.Text);
            }
            set
            {
                this.txtGraphicWidth.Text = value.ToString();
            }
        }

        public short GraphicHeight
        {
            get
            {
                return short.Parse(this.txtGraphicHeight.Text);
            }
            set
            {
                this.txtGraphicHeight.Text = value.ToString();
            }
        }

        /// <summary>
        /// Casts the list position to V15NetLib.DisplayColor, so the items "Monochrome", "Tricolor"
        /// and "RGB" at indexes 0–2 must stay in the enum's numeric order. Setting a value outside
        /// 0–2 makes SelectedIndex throw ArgumentOutOfRangeException.
        /// </summary>
        public V15NetLib.DisplayColor ColorTechnology
        {
            get
            {
                return (V15NetLib.DisplayColor) this.cmbColorTechnology.SelectedIndex;
            }
            set
            {
                this.cmbColorTechnology.SelectedIndex = (int) value;
            }
        }

        public SendGraphic()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Width and height start empty, so pressing OK without typing them always shows this
            // message. The color combo's Text is empty only when no item is selected.
            if (this.txtAddress.Text == "" || this.txtGraphicName.Text == "" || this.txtGraphicWidth.Text == "" || this.txtGraphicHeight.Text == "" || this.cmbColorTechnology.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                try
                {
                    // The values are discarded; each call only proves that the matching getter
                    // will succeed. The first call that fails skips the rest, and all three share
                    // one message.
                    byte.Parse(this.txtAddress.Text);
                    short.Parse(this.txtGraphicWidth.Text);
                    short.Parse(this.txtGraphicHeight.Text);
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

        private void SendGraphic_Load(object sender, EventArgs e)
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
        /// The color combo starts at index 0, so ColorTechnology returns the first enum value
        /// unless the user or the caller changes it. Enter maps to btnOK through AcceptButton, and
        /// Escape maps to btnCancel through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtGraphicName = new System.Windows.Forms.TextBox();
            this.txtGraphicWidth = new System.Windows.Forms.TextBox();
            this.txtGraphicHeight = new System.Windows.Forms.TextBox();
            this.cmbColorTechnology = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(154, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 7;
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
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "File name:";
            this.txtGraphicName.Location = new System.Drawing.Point(120, 38);
            this.txtGraphicName.Name = "txtGraphicName";
            this.txtGraphicName.Size = new System.Drawing.Size(190, 20);
            this.txtGraphicName.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Width:";
            this.txtGraphicWidth.Location = new System.Drawing.Point(120, 64);
            this.txtGraphicWidth.Name = "txtGraphicWidth";
            this.txtGraphicWidth.Size = new System.Drawing.Size(190, 20);
            this.txtGraphicWidth.TabIndex = 2;
            this.txtGraphicWidth.TextAlign = HorizontalAlignment.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Height:";
            this.txtGraphicHeight.Location = new System.Drawing.Point(120, 90);
            this.txtGraphicHeight.Name = "txtGraphicHeight";
            this.txtGraphicHeight.Size = new System.Drawing.Size(190, 20);
            this.txtGraphicHeight.TabIndex = 3;
            this.txtGraphicHeight.TextAlign = HorizontalAlignment.Right;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 119);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Display color:";
            this.cmbColorTechnology.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbColorTechnology.FormattingEnabled = true;
            this.cmbColorTechnology.Items.AddRange(new object[3]
            {
                "Monochrome",
                "Tricolor",
                "RGB"
            });
            this.cmbColorTechnology.Location = new System.Drawing.Point(120, 116);
            this.cmbColorTechnology.Name = "cmbColorTechnology";
            this.cmbColorTechnology.Size = new System.Drawing.Size(190, 21);
            this.cmbColorTechnology.TabIndex = 4;
            this.cmbColorTechnology.SelectedIndex = 0;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 185);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbColorTechnology);
            this.Controls.Add(this.txtGraphicHeight);
            this.Controls.Add(this.txtGraphicWidth);
            this.Controls.Add(this.txtGraphicName);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendGraphic";
            this.Text = "Send Graphic";
            this.Load += new System.EventHandler(this.SendGraphic_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
