/*
 * Modal dialog that collects one schedule entry: address, event kind, message name, an
 * erase-when-finished flag, on and off times, a days byte, dimming type and dimming level. Event
 * and DimmingType convert combo box positions directly to and from library enum values, so item
 * order in InitializeComponent decides the mapping. btnOK_Click checks for empty fields and byte
 * format, requiring a message name only for the Run Message event, then closes with
 * DialogResult.OK. The two date pickers are returned as picked, with no check of their order.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.MDC_Forms
{
    public class AddToSchedule : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.ComboBox cmbEvent;
        private System.Windows.Forms.TextBox txtMessageName;
        private System.Windows.Forms.CheckBox chkEraseMessage;
        private System.Windows.Forms.DateTimePicker dtpDateOn;
        private System.Windows.Forms.DateTimePicker dtpDateOff;
        private System.Windows.Forms.TextBox txtDays;
        private System.Windows.Forms.ComboBox cmbDimmingType;
        private System.Windows.Forms.TextBox txtDimLevel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;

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
        /// Returns SelectedIndex cast to ScheduleEventType, so list position 0, 1 or 2 becomes the
        /// enum value with that number, and reordering the items changes what each choice sends.
        /// Setting a value above 2 or below -1 makes the combo box throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public V15NetLib.ScheduleEventType Event
        {
            get
            {
                return (V15NetLib.ScheduleEventType) this.cmbEvent.SelectedIndex;
            }
            set
            {
                this.cmbEvent.SelectedIndex = (int) value;
            }
        }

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

        public bool bEraseMessageWhenFinished
        {
            get
            {
                return this.chkEraseMessage.Checked;
            }
            set
            {
                this.chkEraseMessage.Checked = value;
            }
        }

        public DateTime DateOn
        {
            get
            {
                return this.dtpDateOn.Value;
            }
            set
            {
                this.dtpDateOn.Value = value;
            }
        }

        public DateTime DateOff
        {
            get
            {
                return this.dtpDateOff.Value;
            }
            set
            {
                this.dtpDateOff.Value = value;
            }
        }

        /// <summary>
        /// Parsed as byte, so the value must be 0 to 255; the default text is 127.
        /// </summary>
        public byte Days
        {
            get
            {
                return byte.Parse(this.txtDays.Text);
            }
            set
            {
                this.txtDays.Text = value.ToString();
            }
        }

        /// <summary>
        /// Uses the same index-to-enum cast as Event, over the items Auto, Manual and Schedule.
        /// </summary>
        public V15NetLib.DimmingType DimmingType
        {
            get
            {
                return (V15NetLib.DimmingType) this.cmbDimmingType.SelectedIndex;
            }
            set
            {
                this.cmbDimmingType.SelectedIndex = (int) value;
            }
        }

        public byte DimLevel
        {
            get
            {
                return byte.Parse(this.txtDimLevel.Text);
            }
            set
            {
                this.txtDimLevel.Text = value.ToString();
            }
        }

        public AddToSchedule()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both combo boxes are DropDownList with item 0 preset, so their Text is normally
            // non-empty. The last clause requires a message name only when the Run Message index
            // is selected, so Blank Display or Set Dimming may leave it empty.
            if (this.txtAddress.Text == "" || this.cmbEvent.Text == "" || this.txtDays.Text == "" || this.cmbDimmingType.Text == "" || this.txtDimLevel.Text == "" || (this.cmbEvent.SelectedIndex == (int) V15NetLib.ScheduleEventType.ScheduleEventType_RunMessage && this.txtMessageName.Text == ""))
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                try
                {
                    // Only the three byte fields are format-checked; for example a dimming level
                    // of "300" overflows byte and lands in the catch.
                    byte.Parse(this.txtAddress.Text);
                    byte.Parse(this.txtDays.Text);
                    byte.Parse(this.txtDimLevel.Text);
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

        private void AddToSchedule_Load(object sender, EventArgs e)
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
        /// Both combo boxes are DropDownList, so only listed items can be chosen, and each starts
        /// at index 0; the pickers show minutes through the custom format.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.cmbEvent = new System.Windows.Forms.ComboBox();
            this.txtMessageName = new System.Windows.Forms.TextBox();
            this.chkEraseMessage = new System.Windows.Forms.CheckBox();
            this.dtpDateOn = new System.Windows.Forms.DateTimePicker();
            this.dtpDateOff = new System.Windows.Forms.DateTimePicker();
            this.txtDays = new System.Windows.Forms.TextBox();
            this.cmbDimmingType = new System.Windows.Forms.ComboBox();
            this.txtDimLevel = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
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
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 11;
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
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Event:";
            this.cmbEvent.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEvent.FormattingEnabled = true;
            this.cmbEvent.Items.AddRange(new object[3]
            {
                "Run Message",
                "Blank Display",
                "Set Dimming"
            });
            this.cmbEvent.Location = new System.Drawing.Point(120, 38);
            this.cmbEvent.Name = "cmbEvent";
            this.cmbEvent.Size = new System.Drawing.Size(190, 21);
            this.cmbEvent.TabIndex = 1;
            this.cmbEvent.SelectedIndex = 0;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Message name:";
            this.txtMessageName.Location = new System.Drawing.Point(120, 64);
            this.txtMessageName.Name = "txtMessageName";
            this.txtMessageName.Size = new System.Drawing.Size(190, 20);
            this.txtMessageName.TabIndex = 2;
            this.chkEraseMessage.AutoSize = true;
            this.chkEraseMessage.Location = new System.Drawing.Point(120, 92);
            this.chkEraseMessage.Name = "chkEraseMessage";
            this.chkEraseMessage.Size = new System.Drawing.Size(182, 17);
            this.chkEraseMessage.TabIndex = 3;
            this.chkEraseMessage.Text = "Erase message when finished";
            this.chkEraseMessage.UseVisualStyleBackColor = true;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 119);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Date on:";
            this.dtpDateOn.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpDateOn.Format = DateTimePickerFormat.Custom;
            this.dtpDateOn.Location = new System.Drawing.Point(120, 116);
            this.dtpDateOn.Name = "dtpDateOn";
            this.dtpDateOn.Size = new System.Drawing.Size(190, 20);
            this.dtpDateOn.TabIndex = 4;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Date off:";
            this.dtpDateOff.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpDateOff.Format = DateTimePickerFormat.Custom;
            this.dtpDateOff.Location = new System.Drawing.Point(120, 142);
            this.dtpDateOff.Name = "dtpDateOff";
            this.dtpDateOff.Size = new System.Drawing.Size(190, 20);
            this.dtpDateOff.TabIndex = 5;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 171);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Days:";
            this.txtDays.Location = new System.Drawing.Point(120, 168);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(190, 20);
            this.txtDays.TabIndex = 6;
            this.txtDays.Text = "127";
            this.txtDays.TextAlign = HorizontalAlignment.Right;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 197);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Dimming type:";
            this.cmbDimmingType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDimmingType.FormattingEnabled = true;
            this.cmbDimmingType.Items.AddRange(new object[3]
            {
                "Auto",
                "Manual",
                "Schedule"
            });
            this.cmbDimmingType.Location = new System.Drawing.Point(120, 194);
            this.cmbDimmingType.Name = "cmbDimmingType";
            this.cmbDimmingType.Size = new System.Drawing.Size(190, 21);
            this.cmbDimmingType.TabIndex = 7;
            this.cmbDimmingType.SelectedIndex = 0;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 223);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "Dimming level:";
            this.txtDimLevel.Location = new System.Drawing.Point(120, 220);
            this.txtDimLevel.Name = "txtDimLevel";
            this.txtDimLevel.Size = new System.Drawing.Size(190, 20);
            this.txtDimLevel.TabIndex = 8;
            this.txtDimLevel.Text = "0";
            this.txtDimLevel.TextAlign = HorizontalAlignment.Right;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 289);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDimLevel);
            this.Controls.Add(this.cmbDimmingType);
            this.Controls.Add(this.txtDays);
            this.Controls.Add(this.dtpDateOff);
            this.Controls.Add(this.dtpDateOn);
            this.Controls.Add(this.chkEraseMessage);
            this.Controls.Add(this.txtMessageName);
            this.Controls.Add(this.cmbEvent);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddToSchedule";
            this.Text = "Add To Schedule";
            this.Load += new System.EventHandler(this.AddToSchedule_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
