/*
 * Modal dialog that collects a device address, a schedule mode and a schedule name. The caller
 * reads Address, ScheduleMode and ScheduleName after the form returns DialogResult OK. btnOK_Click
 * allows that only once every field is filled and the address parses as a byte.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.MDC_Forms
{
    public class SendSchedule : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.ComboBox cmbScheduleMode;
        private System.Windows.Forms.TextBox txtScheduleName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;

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
        /// The mode is a direct cast of the list position, so the items Normal, Auto Run and Enable
        /// Brightness must stay in the enum's numeric order. Setting a value with no matching item
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public V15NetLib.SendScheduleMode ScheduleMode
        {
            get
            {
                return (V15NetLib.SendScheduleMode) this.cmbScheduleMode.SelectedIndex;
            }
            set
            {
                this.cmbScheduleMode.SelectedIndex = (int) value;
            }
        }

        public string ScheduleName
        {
            get
            {
                return this.txtScheduleName.Text;
            }
            set
            {
                this.txtScheduleName.Text = value;
            }
        }

        public SendSchedule()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With a DropDownList whose index starts at 0, the mode text is empty only if the
            // selection is cleared to -1.
            if (this.txtAddress.Text == "" || this.cmbScheduleMode.Text == "" || this.txtScheduleName.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                // Only the address needs a format check, because the name is free text and the
                // mode comes from the fixed list.
                try
                {
                    byte.Parse(this.txtAddress.Text);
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

        private void SendSchedule_Load(object sender, EventArgs e)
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
        /// The address defaults to 1 and the mode to Normal, and Enter and Escape trigger OK and
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.cmbScheduleMode = new System.Windows.Forms.ComboBox();
            this.txtScheduleName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 98);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(154, 98);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 5;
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
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Mode:";
            this.cmbScheduleMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbScheduleMode.FormattingEnabled = true;
            this.cmbScheduleMode.Items.AddRange(new object[3]
            {
                "Normal",
                "Auto Run",
                "Enable Brightness"
            });
            this.cmbScheduleMode.Location = new System.Drawing.Point(120, 38);
            this.cmbScheduleMode.Name = "cmbScheduleMode";
            this.cmbScheduleMode.Size = new System.Drawing.Size(190, 21);
            this.cmbScheduleMode.TabIndex = 1;
            this.cmbScheduleMode.SelectedIndex = 0;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "File name:";
            this.txtScheduleName.Location = new System.Drawing.Point(120, 64);
            this.txtScheduleName.Name = "txtScheduleName";
            this.txtScheduleName.Size = new System.Drawing.Size(190, 20);
            this.txtScheduleName.TabIndex = 2;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 133);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtScheduleName);
            this.Controls.Add(this.cmbScheduleMode);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendSchedule";
            this.Text = "Send Schedule";
            this.Load += new System.EventHandler(this.SendSchedule_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
