/*
 * Collects the settings for a counter or timer command in a modal dialog: an address, three enum
 * choices picked by list position plus a justification, a message name, and several numeric
 * fields. The public properties convert between the controls and typed values in both directions,
 * and each read parses the text again. Pressing OK runs btnOK_Click, which rejects empty or
 * unparsable input and keeps the dialog open. It sets DialogResult to OK and closes only when
 * every check passes, so callers should read the properties only after that result.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.MDC_Forms
{
    public class SetCounter : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.ComboBox cmbTimerID;
        private System.Windows.Forms.TextBox txtOption;
        private System.Windows.Forms.ComboBox cmbCountType;
        private System.Windows.Forms.ComboBox cmbEventType;
        private System.Windows.Forms.TextBox txtRTDOffset;
        private System.Windows.Forms.ComboBox cmbJustification;
        private System.Windows.Forms.TextBox txtMessageName;
        private System.Windows.Forms.TextBox txtStartValue;
        private System.Windows.Forms.TextBox txtEndValue;
        private System.Windows.Forms.TextBox txtCountValue;
        private System.Windows.Forms.TextBox txtCountInterval;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;

        /// <summary>
        /// The text is parsed on every read, so non-numeric text or a value outside 0–255 throws
        /// from the getter; for example "300" overflows a byte.
        /// </summary>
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

        /// <summary>
        /// The enum is cast straight from the list position, so "Timer 1", "Timer 2" and "Timer 3"
        /// give the enum values with underlying numbers 0, 1 and 2. Setting a value outside 0–2
        /// makes SelectedIndex throw.
        /// </summary>
        public V15NetLib.CounterTimerID TimerID
        {
            get
            {
                return (V15NetLib.CounterTimerID) this.cmbTimerID.SelectedIndex;
            }
            set
            {
                this.cmbTimerID.SelectedIndex = (int) value;
            }
        }

        public byte Option
        {
            get
            {
                return byte.Parse(this.txtOption.Text);
            }
            set
            {
                this.txtOption.Text = value.ToString();
            }
        }

        /// <summary>
        /// This uses the same index-to-enum cast as TimerID, but over two items, so "Counter" is 0
        /// and "Timer" is 1.
        /// </summary>
        public V15NetLib.CounterCountType CountType
        {
            get
            {
                return (V15NetLib.CounterCountType) this.cmbCountType.SelectedIndex;
            }
            set
            {
                this.cmbCountType.SelectedIndex = (int) value;
            }
        }

        /// <summary>
        /// This is an index cast over four items: "None" 0, "Blank Display" 1, "Run Message" 2,
        /// "Blank and Run" 3.
        /// </summary>
        public V15NetLib.CounterEventType EventType
        {
            get
            {
                return (V15NetLib.CounterEventType) this.cmbEventType.SelectedIndex;
            }
            set
            {
                this.cmbEventType.SelectedIndex = (int) value;
            }
        }

        /// <summary>
        /// The text is parsed as a short, so anything outside -32768 to 32767 throws on read.
        /// </summary>
        public short RTDOffset
        {
            get
            {
                return short.Parse(this.txtRTDOffset.Text);
            }
            set
            {
                this.txtRTDOffset.Text = value.ToString();
            }
        }

        /// <summary>
        /// This is an index cast over three items: "Left" 0, "Center" 1, "Right" 2.
        /// </summary>
        public V15NetLib.RTDJustification Justification
        {
            get
            {
                return (V15NetLib.RTDJustification) this.cmbJustification.SelectedIndex;
            }
            set
            {
                this.cmbJustification.SelectedIndex = (int) value;
            }
        }

        /// <summary>
        /// The text is returned as typed, with no parsing or trimming.
        /// </summary>
        public string MessageName
        {
            get
            {
                return this.txtMessageName.Text;
            }
            set
            {
                this.txtMessageName.Text = value;
            }
        }

        public int StartValue
        {
            get
            {
                return int.Parse(this.txtStartValue.Text);
            }
            set
            {
                this.txtStartValue.Text = value.ToString();
            }
        }

        public int EndValue
        {
            get
            {
                return int.Parse(this.txtEndValue.Text);
            }
            set
            {
                this.txtEndValue.Text = value.ToString();
            }
        }

        /// <summary>
        /// The text is parsed as a byte like Address, so "256" throws on read.
        /// </summary>
        public byte CountValue
        {
            get
            {
                return byte.Parse(this.txtCountValue.Text);
            }
            set
            {
                this.txtCountValue.Text = value.ToString();
            }
        }

        public short CountInterval
        {
            get
            {
                return short.Parse(this.txtCountInterval.Text);
            }
            set
            {
                this.txtCountInterval.Text = value.ToString();
            }
        }

        public SetCounter()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This handler also runs on Enter, because btnOK is the AcceptButton. btnOK has no
        /// DialogResult of its own, so a failed check leaves the form open and only the assignment
        /// below closes it.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The combo boxes use DropDownList, so their Text is empty only when nothing is
            // selected.
            if (this.txtAddress.Text == "" || this.cmbTimerID.Text == "" || this.txtOption.Text == "" || this.cmbCountType.Text == "" || this.cmbEventType.Text == "" || this.txtRTDOffset.Text == "" || this.cmbJustification.Text == "" || this.txtStartValue.Text == "" || this.txtEndValue.Text == "" || this.txtCountValue.Text == "" || this.txtCountInterval.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                // The trial parses use the same types as the getters, so text that passes here
                // will not throw when read afterwards. For example, "40000" passes as a start
                // value (int) but fails as an RTD offset (short).
                try
                {
                    byte.Parse(this.txtAddress.Text);
                    byte.Parse(this.txtOption.Text);
                    short.Parse(this.txtRTDOffset.Text);
                    int.Parse(this.txtStartValue.Text);
                    int.Parse(this.txtEndValue.Text);
                    byte.Parse(this.txtCountValue.Text);
                    short.Parse(this.txtCountInterval.Text);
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
        /// This handler is also reached by Escape, because btnCancel is the CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The cursor starts in the address box, the first field in tab order.
        /// </summary>
        private void SetCounter_Load(object sender, EventArgs e)
        {
            this.txtAddress.Focus();
        }

        /// <summary>
        /// The component container is released only when disposing is true, and Form then disposes
        /// its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The inputs sit at x 120 in rows 26 pixels apart from y 12, the labels sit at x 12, and
        /// the buttons sit at y 332. Address starts at "1", each combo starts at index 0, and the
        /// numeric boxes start empty, so OK reports missing parameters until they are filled. Tab
        /// order runs 0–11 through the inputs, then OK (12) and Cancel (13).
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.cmbTimerID = new System.Windows.Forms.ComboBox();
            this.txtOption = new System.Windows.Forms.TextBox();
            this.cmbCountType = new System.Windows.Forms.ComboBox();
            this.cmbEventType = new System.Windows.Forms.ComboBox();
            this.txtRTDOffset = new System.Windows.Forms.TextBox();
            this.cmbJustification = new System.Windows.Forms.ComboBox();
            this.txtMessageName = new System.Windows.Forms.TextBox();
            this.txtStartValue = new System.Windows.Forms.TextBox();
            this.txtEndValue = new System.Windows.Forms.TextBox();
            this.txtCountValue = new System.Windows.Forms.TextBox();
            this.txtCountInterval = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 332);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(154, 332);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 12;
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
            this.label1.TabIndex = 14;
            this.label1.Text = "Address:";
            this.cmbTimerID.Location = new System.Drawing.Point(120, 38);
            this.cmbTimerID.Name = "cmbTimerID";
            this.cmbTimerID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTimerID.FormattingEnabled = true;
            this.cmbTimerID.Items.AddRange(new object[3]
            {
                "Timer 1",
                "Timer 2",
                "Timer 3"
            });
            this.cmbTimerID.Size = new System.Drawing.Size(190, 21);
            this.cmbTimerID.TabIndex = 1;
            this.cmbTimerID.SelectedIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Timer:";
            this.txtOption.Location = new System.Drawing.Point(120, 64);
            this.txtOption.Name = "txtOption";
            this.txtOption.Size = new System.Drawing.Size(190, 20);
            this.txtOption.TabIndex = 2;
            this.txtOption.TextAlign = HorizontalAlignment.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Option:";
            this.cmbCountType.Location = new System.Drawing.Point(120, 90);
            this.cmbCountType.Name = "cmbCountType";
            this.cmbCountType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCountType.FormattingEnabled = true;
            this.cmbCountType.Items.AddRange(new object[2]
            {
                "Counter",
                "Timer"
            });
            this.cmbCountType.Size = new System.Drawing.Size(190, 21);
            this.cmbCountType.TabIndex = 3;
            this.cmbCountType.SelectedIndex = 0;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Count type:";
            this.cmbEventType.Location = new System.Drawing.Point(120, 116);
            this.cmbEventType.Name = "cmbEventType";
            this.cmbEventType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEventType.FormattingEnabled = true;
            this.cmbEventType.Items.AddRange(new object[4]
            {
                "None",
                "Blank Display",
                "Run Message",
                "Blank and Run"
            });
            this.cmbEventType.Size = new System.Drawing.Size(190, 21);
            this.cmbEventType.TabIndex = 4;
            this.cmbEventType.SelectedIndex = 0;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 119);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "Event type:";
            this.txtRTDOffset.Location = new System.Drawing.Point(120, 142);
            this.txtRTDOffset.Name = "txtRTDOffset";
            this.txtRTDOffset.Size = new System.Drawing.Size(190, 20);
            this.txtRTDOffset.TabIndex = 5;
            this.txtRTDOffset.TextAlign = HorizontalAlignment.Right;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 13);
            this.label6.TabIndex = 19;
            this.label6.Text = "RTD offset:";
            this.cmbJustification.Location = new System.Drawing.Point(120, 168);
            this.cmbJustification.Name = "cmbJustification";
            this.cmbJustification.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbJustification.FormattingEnabled = true;
            this.cmbJustification.Items.AddRange(new object[3]
            {
                "Left",
                "Center",
                "Right"
            });
            this.cmbJustification.Size = new System.Drawing.Size(190, 21);
            this.cmbJustification.TabIndex = 6;
            this.cmbJustification.SelectedIndex = 0;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 171);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = "Justification:";
            this.txtMessageName.Location = new System.Drawing.Point(120, 194);
            this.txtMessageName.Name = "txtMessageName";
            this.txtMessageName.Size = new System.Drawing.Size(190, 20);
            this.txtMessageName.TabIndex = 7;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 197);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(78, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "Message name:";
            this.txtStartValue.Location = new System.Drawing.Point(120, 220);
            this.txtStartValue.Name = "txtStartValue";
            this.txtStartValue.Size = new System.Drawing.Size(190, 20);
            this.txtStartValue.TabIndex = 8;
            this.txtStartValue.TextAlign = HorizontalAlignment.Right;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 223);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 13);
            this.label9.TabIndex = 22;
            this.label9.Text = "Start value:";
            this.txtEndValue.Location = new System.Drawing.Point(120, 246);
            this.txtEndValue.Name = "txtEndValue";
            this.txtEndValue.Size = new System.Drawing.Size(190, 20);
            this.txtEndValue.TabIndex = 9;
            this.txtEndValue.TextAlign = HorizontalAlignment.Right;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 249);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 13);
            this.label10.TabIndex = 23;
            this.label10.Text = "End value:";
            this.txtCountValue.Location = new System.Drawing.Point(120, 272);
            this.txtCountValue.Name = "txtCountValue";
            this.txtCountValue.Size = new System.Drawing.Size(190, 20);
            this.txtCountValue.TabIndex = 10;
            this.txtCountValue.TextAlign = HorizontalAlignment.Right;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 275);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 13);
            this.label11.TabIndex = 24;
            this.label11.Text = "Count value:";
            this.txtCountInterval.Location = new System.Drawing.Point(120, 298);
            this.txtCountInterval.Name = "txtCountInterval";
            this.txtCountInterval.Size = new System.Drawing.Size(190, 20);
            this.txtCountInterval.TabIndex = 11;
            this.txtCountInterval.TextAlign = HorizontalAlignment.Right;
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 301);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(90, 13);
            this.label12.TabIndex = 25;
            this.label12.Text = "Count interval:";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 367);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCountInterval);
            this.Controls.Add(this.txtCountValue);
            this.Controls.Add(this.txtEndValue);
            this.Controls.Add(this.txtStartValue);
            this.Controls.Add(this.txtMessageName);
            this.Controls.Add(this.cmbJustification);
            this.Controls.Add(this.txtRTDOffset);
            this.Controls.Add(this.cmbEventType);
            this.Controls.Add(this.cmbCountType);
            this.Controls.Add(this.txtOption);
            this.Controls.Add(this.cmbTimerID);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetCounter";
            this.Text = "Set Counter";
            this.Load += new System.EventHandler(this.SetCounter_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
