/*
 * Modal dialog that gathers a device configuration: address, display name, three numeric
 * parameters, display colour, Com2 protocol with its parameter, and a retry count. The values are
 * held as strings in the controls, and the typed properties parse or cast them on each read, so
 * the caller reads them after DialogResult OK. btnOK_Click keeps the dialog open until every field
 * is non-empty and each numeric field parses to its property's type.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.MDC_Forms
{
    public class SetConfiguration : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.TextBox txtParam1;
        private System.Windows.Forms.TextBox txtParam2;
        private System.Windows.Forms.TextBox txtParam3;
        private System.Windows.Forms.ComboBox cmbDisplayColor;
        private System.Windows.Forms.ComboBox cmbProtocol;
        private System.Windows.Forms.TextBox txtCom2Param;
        private System.Windows.Forms.TextBox txtRetries;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;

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

        public string DisplayName
        {
            get
            {
                return this.txtDisplayName.Text;
            }
            set
            {
                this.txtDisplayName.Text = value;
            }
        }

        /// <summary>
        /// Param1 to Param3 and Com2Param start empty and must be typed in; each accepts -32768 to
        /// 32767.
        /// </summary>
        public short Param1
        {
            get
            {
                return short.Parse(this.txtParam1.Text);
            }
            set
            {
                this.txtParam1.Text = value.ToString();
            }
        }

        public short Param2
        {
            get
            {
                return short.Parse(this.txtParam2.Text);
            }
            set
            {
                this.txtParam2.Text = value.ToString();
            }
        }

        public short Param3
        {
            get
            {
                return short.Parse(this.txtParam3.Text);
            }
            set
            {
                this.txtParam3.Text = value.ToString();
            }
        }

        /// <summary>
        /// Cast from the list position, where Monochrome, Tricolor and RGB are indexes 0 to 2, so
        /// their order must match the enum's numeric values.
        /// </summary>
        public V15NetLib.DisplayColor DisplayColor
        {
            get
            {
                return (V15NetLib.DisplayColor) this.cmbDisplayColor.SelectedIndex;
            }
            set
            {
                this.cmbDisplayColor.SelectedIndex = (int) value;
            }
        }

        /// <summary>
        /// The same positional cast applies to the four protocol entries, from Standard RTD at 0 to
        /// DataView at 3.
        /// </summary>
        public V15NetLib.Com2Protocol Protocol
        {
            get
            {
                return (V15NetLib.Com2Protocol) this.cmbProtocol.SelectedIndex;
            }
            set
            {
                this.cmbProtocol.SelectedIndex = (int) value;
            }
        }

        public short Com2Param
        {
            get
            {
                return short.Parse(this.txtCom2Param.Text);
            }
            set
            {
                this.txtCom2Param.Text = value.ToString();
            }
        }

        /// <summary>
        /// Unsigned, so a negative retry count such as -1 fails the parse with OverflowException
        /// instead of wrapping.
        /// </summary>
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

        public SetConfiguration()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Both checks report to the user and refocus the address box, and the form closes only
        /// when every field passes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The display name is required but never parsed. Both combo boxes are DropDownList, so
            // their text is empty only if the selection is cleared.
            if (this.txtAddress.Text == "" || this.txtDisplayName.Text == "" || this.txtParam1.Text == "" || this.txtParam2.Text == "" || this.txtParam3.Text == "" || this.cmbDisplayColor.Text == "" || this.cmbProtocol.Text == "" || this.txtCom2Param.Text == "" || this.txtRetries.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                // Each parse uses the same type as its property getter, so a value accepted here
                // reads back without throwing; e.g. a Param1 of 40000 exceeds a short and is
                // rejected.
                try
                {
                    byte.Parse(this.txtAddress.Text);
                    short.Parse(this.txtParam1.Text);
                    short.Parse(this.txtParam2.Text);
                    short.Parse(this.txtParam3.Text);
                    short.Parse(this.txtCom2Param.Text);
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

        /// <summary>
        /// Sets Cancel explicitly so that callers can tell a dismissal apart from OK.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void SetConfiguration_Load(object sender, EventArgs e)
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
        /// Lays out nine labelled rows down the form; the address defaults to 1 and both combo
        /// boxes start at index 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.txtParam1 = new System.Windows.Forms.TextBox();
            this.txtParam2 = new System.Windows.Forms.TextBox();
            this.txtParam3 = new System.Windows.Forms.TextBox();
            this.cmbDisplayColor = new System.Windows.Forms.ComboBox();
            this.cmbProtocol = new System.Windows.Forms.ComboBox();
            this.txtCom2Param = new System.Windows.Forms.TextBox();
            this.txtRetries = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 254);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(154, 254);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.txtAddress.Location = new System.Drawing.Point(120, 12);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(190, 20);
            this.txtAddress.TabIndex = 0;
            this.txtAddress.Text = "1";
            this.txtAddress.TextAlign = HorizontalAlignment.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Address:";
            this.txtDisplayName.Location = new System.Drawing.Point(120, 38);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(190, 20);
            this.txtDisplayName.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Display name:";
            this.txtParam1.Location = new System.Drawing.Point(120, 64);
            this.txtParam1.Name = "txtParam1";
            this.txtParam1.Size = new System.Drawing.Size(190, 20);
            this.txtParam1.TabIndex = 2;
            this.txtParam1.TextAlign = HorizontalAlignment.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Param 1:";
            this.txtParam2.Location = new System.Drawing.Point(120, 90);
            this.txtParam2.Name = "txtParam2";
            this.txtParam2.Size = new System.Drawing.Size(190, 20);
            this.txtParam2.TabIndex = 3;
            this.txtParam2.TextAlign = HorizontalAlignment.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Param 2:";
            this.txtParam3.Location = new System.Drawing.Point(120, 116);
            this.txtParam3.Name = "txtParam3";
            this.txtParam3.Size = new System.Drawing.Size(190, 20);
            this.txtParam3.TabIndex = 4;
            this.txtParam3.TextAlign = HorizontalAlignment.Right;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 119);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Param 3:";
            this.cmbDisplayColor.Location = new System.Drawing.Point(120, 142);
            this.cmbDisplayColor.Name = "cmbDisplayColor";
            this.cmbDisplayColor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDisplayColor.FormattingEnabled = true;
            this.cmbDisplayColor.Items.AddRange(new object[3]
            {
                "Monochrome",
                "Tricolor",
                "RGB"
            });
            this.cmbDisplayColor.Size = new System.Drawing.Size(190, 21);
            this.cmbDisplayColor.TabIndex = 5;
            this.cmbDisplayColor.SelectedIndex = 0;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Display color:";
            this.cmbProtocol.Location = new System.Drawing.Point(120, 168);
            this.cmbProtocol.Name = "cmbProtocol";
            this.cmbProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbProtocol.FormattingEnabled = true;
            this.cmbProtocol.Items.AddRange(new object[4]
            {
                "Standard RTD",
                "Enhanced RTD",
                "Encapsulated Standard RTD",
                "DataView"
            });
            this.cmbProtocol.Size = new System.Drawing.Size(190, 21);
            this.cmbProtocol.TabIndex = 6;
            this.cmbProtocol.SelectedIndex = 0;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 171);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Com2 protocol:";
            this.txtCom2Param.Location = new System.Drawing.Point(120, 194);
            this.txtCom2Param.Name = "txtCom2Param";
            this.txtCom2Param.Size = new System.Drawing.Size(190, 20);
            this.txtCom2Param.TabIndex = 7;
            this.txtCom2Param.TextAlign = HorizontalAlignment.Right;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 197);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "Com2 param:";
            this.txtRetries.Location = new System.Drawing.Point(120, 220);
            this.txtRetries.Name = "txtRetries";
            this.txtRetries.Size = new System.Drawing.Size(190, 20);
            this.txtRetries.TabIndex = 8;
            this.txtRetries.TextAlign = HorizontalAlignment.Right;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 223);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Retries:";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 289);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtRetries);
            this.Controls.Add(this.txtCom2Param);
            this.Controls.Add(this.cmbProtocol);
            this.Controls.Add(this.cmbDisplayColor);
            this.Controls.Add(this.txtParam3);
            this.Controls.Add(this.txtParam2);
            this.Controls.Add(this.txtParam1);
            this.Controls.Add(this.txtDisplayName);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetConfiguration";
            this.Text = "Set Configuration";
            this.Load += new System.EventHandler(this.SetConfiguration_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
