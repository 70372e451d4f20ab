/*
 * A dialog that adds or edits a named connection entry, either Direct (a COM port and baud rate)
 * or Remote (an IP address and port), together with a timeout, a retry count and an optional
 * address override. The first constructor starts from the designer defaults for adding; the second
 * pre-fills the fields from an existing entry and records its index in commList. OK runs three
 * checks in turn: empty fields, then number and IP formats, then name uniqueness against commList.
 * Each failure shows a message and keeps the dialog open. After an OK result the caller reads the
 * properties, where Param1 and Param2 return raw text whose meaning depends on the selected
 * connection type.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

namespace AutomatedScriptUtility.Other_Forms
{
    public class CommDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.RadioButton rdoDirect;
        private System.Windows.Forms.RadioButton rdoRemote;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtComPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbBaudRate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtTimeout;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMaxRetries;
        private System.Windows.Forms.CheckBox chkOverride;
        private System.Windows.Forms.TextBox txtAddress;

        /// <summary>
        /// Held only to read existing names during the duplicate check; a null list would make
        /// btnOK_Click throw when it reads Count.
        /// </summary>
        private List<Comm> commList;
        /// <summary>
        /// The value -1 means adding: it matches no loop index, so every existing entry counts as a
        /// possible duplicate.
        /// </summary>
        private int editIndex = -1;

        public Comm.ConnectionType ConnectionType
        {
            get
            {
                if (this.rdoRemote.Checked)
                    return Comm.ConnectionType.Remote;
                return Comm.ConnectionType.Direct;
            }
        }

        public bool OverrideChecked
        {
            get
            {
                return this.chkOverride.Checked;
            }
        }

        public string CommName
        {
            get
            {
                return this.txtName.Text;
            }
        }

        /// <summary>
        /// Returns the IP address text for Remote and the COM port text for Direct, e.g. "1" in a
        /// fresh dialog.
        /// </summary>
        public string Param1
        {
            get
            {
                if (this.rdoRemote.Checked)
                    return this.txtIPAddress.Text;
                return this.txtComPort.Text;
            }
        }

        /// <summary>
        /// Returns the port text for Remote or the baud-rate text for Direct, e.g. "9600" by
        /// default.
        /// </summary>
        public string Param2
        {
            get
            {
                if (this.rdoRemote.Checked)
                    return this.txtPort.Text;
                return this.cmbBaudRate.Text;
            }
        }

        public int Timeout
        {
            get
            {
                return int.Parse(this.txtTimeout.Text);
            }
        }

        public short MaxRetries
        {
            get
            {
                return short.Parse(this.txtMaxRetries.Text);
            }
        }

        /// <summary>
        /// Returns 0 when the override is off, whatever the box holds; when it is on, validation
        /// has limited the text to the byte range 0 to 255.
        /// </summary>
        public int Address
        {
            get
            {
                if (!this.chkOverride.Checked)
                    return 0;
                return int.Parse(this.txtAddress.Text);
            }
        }

        public CommDialog(List<Comm> commList)
        {
            this.InitializeComponent();
            this.commList = commList;
        }

        /// <summary>
        /// Setting rdoRemote.Checked clears rdoDirect in the same group, which fires
        /// rdoDirect_CheckedChanged and enables the IP fields. A true useOverride likewise fires
        /// chkOverride_CheckedChanged and enables the address box. The edit flag only changes the
        /// title, while index is stored whether or not edit is set.
        /// </summary>
        public CommDialog(string name, Comm.ConnectionType type, string param1, string param2, int timeout, short maxRetries, List<Comm> commList, int index, int address, bool useOverride, bool edit)
        {
            this.InitializeComponent();
            this.commList = commList;
            this.editIndex = index;
            this.txtName.Text = name;
            if (type == Comm.ConnectionType.Remote)
            {
                this.rdoRemote.Checked = true;
                this.txtIPAddress.Text = param1;
                this.txtPort.Text = param2;
            }
            else
            {
                this.rdoDirect.Checked = true;
                this.txtComPort.Text = param1;
                this.cmbBaudRate.Text = param2;
            }
            this.txtTimeout.Text = timeout.ToString();
            this.txtMaxRetries.Text = maxRetries.ToString();
            this.chkOverride.Checked = useOverride;
            if (useOverride)
                this.txtAddress.Text = address.ToString();
            if (edit)
                this.Text = "Edit Communication";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            bool remote = this.rdoRemote.Checked;
            // Only the fields of the selected connection type are checked, so a Remote entry with
            // an empty COM port still passes.
            if (this.txtName.Text == "" || this.txtTimeout.Text == "" || this.txtMaxRetries.Text == "" || (remote && (this.txtIPAddress.Text == "" || this.txtPort.Text == "")) || (!remote && (this.txtComPort.Text == "" || this.cmbBaudRate.Text == "")) || (this.chkOverride.Checked && this.txtAddress.Text == ""))
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtName.Focus();
                return;
            }
            try
            {
                if (remote)
                {
                    IPAddress ip;
                    // TryParse accepts IPv4 and IPv6 literals; a host name fails and is reported
                    // as a format error.
                    if (!IPAddress.TryParse(this.txtIPAddress.Text, out ip))
                        throw new FormatException();
                    // The port must fit a short, so "40000" is rejected as badly formatted.
                    short.Parse(this.txtPort.Text);
                }
                else
                {
                    short.Parse(this.txtComPort.Text);
                    // The baud-rate box is editable rather than a fixed list, so any integer text
                    // passes, not just the listed rates.
                    int.Parse(this.cmbBaudRate.Text);
                }
                int.Parse(this.txtTimeout.Text);
                short.Parse(this.txtMaxRetries.Text);
                if (this.chkOverride.Checked)
                    byte.Parse(this.txtAddress.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("One or more parameters are incorrectly formatted.");
                this.txtName.Focus();
                return;
            }
            // The comparison is exact and case-sensitive, so "COM1" and "Com1" can coexist;
            // skipping editIndex keeps an edited entry from matching its own name.
            for (int i = 0; i < this.commList.Count; i++)
            {
                if (i != this.editIndex && this.commList[i].CommunicationName == this.txtName.Text)
                {
                    MessageBox.Show("A communication with this name already exists.");
                    this.txtName.Focus();
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Only rdoDirect has this handler. It fires on both checking and unchecking, so switching
        /// to Remote also runs it because that clears rdoDirect.
        /// </summary>
        private void rdoDirect_CheckedChanged(object sender, EventArgs e)
        {
            this.txtComPort.Enabled = this.rdoDirect.Checked;
            this.cmbBaudRate.Enabled = this.rdoDirect.Checked;
            this.txtIPAddress.Enabled = !this.rdoDirect.Checked;
            this.txtPort.Enabled = !this.rdoDirect.Checked;
        }

        private void chkOverride_CheckedChanged(object sender, EventArgs e)
        {
            this.txtAddress.Enabled = this.chkOverride.Checked;
        }

        private void CommDialog_Load(object sender, EventArgs e)
        {
            this.txtName.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The IP, port and address boxes start disabled to match the initial Direct selection and
        /// unchecked override. rdoDirect.Checked is set before its handler is attached, so these
        /// Enabled states must be set directly here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.rdoDirect = new System.Windows.Forms.RadioButton();
            this.rdoRemote = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.txtComPort = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTimeout = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMaxRetries = new System.Windows.Forms.TextBox();
            this.chkOverride = new System.Windows.Forms.CheckBox();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Name:";
            this.txtName.Location = new System.Drawing.Point(120, 9);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(190, 20);
            this.txtName.TabIndex = 0;
            this.rdoDirect.AutoSize = true;
            this.rdoDirect.Checked = true;
            this.rdoDirect.Location = new System.Drawing.Point(120, 35);
            this.rdoDirect.Name = "rdoDirect";
            this.rdoDirect.Size = new System.Drawing.Size(53, 17);
            this.rdoDirect.TabIndex = 1;
            this.rdoDirect.TabStop = true;
            this.rdoDirect.Text = "Direct";
            this.rdoDirect.UseVisualStyleBackColor = true;
            this.rdoDirect.CheckedChanged += new System.EventHandler(this.rdoDirect_CheckedChanged);
            this.rdoRemote.AutoSize = true;
            this.rdoRemote.Location = new System.Drawing.Point(200, 35);
            this.rdoRemote.Name = "rdoRemote";
            this.rdoRemote.Size = new System.Drawing.Size(62, 17);
            this.rdoRemote.TabIndex = 2;
            this.rdoRemote.Text = "Remote";
            this.rdoRemote.UseVisualStyleBackColor = true;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "COM port:";
            this.txtComPort.Location = new System.Drawing.Point(120, 58);
            this.txtComPort.Name = "txtComPort";
            this.txtComPort.Size = new System.Drawing.Size(190, 20);
            this.txtComPort.TabIndex = 3;
            this.txtComPort.Text = "1";
            this.txtComPort.TextAlign = HorizontalAlignment.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Baud rate:";
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Items.AddRange(new object[8]
            {
                "1200",
                "2400",
                "4800",
                "9600",
                "19200",
                "38400",
                "57600",
                "115200"
            });
            this.cmbBaudRate.Location = new System.Drawing.Point(120, 84);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Size = new System.Drawing.Size(190, 21);
            this.cmbBaudRate.TabIndex = 4;
            this.cmbBaudRate.Text = "9600";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "IP address:";
            this.txtIPAddress.Enabled = false;
            this.txtIPAddress.Location = new System.Drawing.Point(120, 110);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(190, 20);
            this.txtIPAddress.TabIndex = 5;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 139);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Port:";
            this.txtPort.Enabled = false;
            this.txtPort.Location = new System.Drawing.Point(120, 136);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(190, 20);
            this.txtPort.TabIndex = 6;
            this.txtPort.TextAlign = HorizontalAlignment.Right;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 165);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 13);
            this.label6.TabIndex = 18;
            this.label6.Text = "Time-out (ms):";
            this.txtTimeout.Location = new System.Drawing.Point(120, 162);
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.Size = new System.Drawing.Size(190, 20);
            this.txtTimeout.TabIndex = 7;
            this.txtTimeout.Text = "2000";
            this.txtTimeout.TextAlign = HorizontalAlignment.Right;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 191);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 13);
            this.label7.TabIndex = 19;
            this.label7.Text = "Max retries:";
            this.txtMaxRetries.Location = new System.Drawing.Point(120, 188);
            this.txtMaxRetries.Name = "txtMaxRetries";
            this.txtMaxRetries.Size = new System.Drawing.Size(190, 20);
            this.txtMaxRetries.TabIndex = 8;
            this.txtMaxRetries.Text = "3";
            this.txtMaxRetries.TextAlign = HorizontalAlignment.Right;
            this.chkOverride.AutoSize = true;
            this.chkOverride.Location = new System.Drawing.Point(12, 216);
            this.chkOverride.Name = "chkOverride";
            this.chkOverride.Size = new System.Drawing.Size(106, 17);
            this.chkOverride.TabIndex = 9;
            this.chkOverride.Text = "Override address";
            this.chkOverride.UseVisualStyleBackColor = true;
            this.chkOverride.CheckedChanged += new System.EventHandler(this.chkOverride_CheckedChanged);
            this.txtAddress.Enabled = false;
            this.txtAddress.Location = new System.Drawing.Point(120, 214);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(190, 20);
            this.txtAddress.TabIndex = 10;
            this.txtAddress.Text = "1";
            this.txtAddress.TextAlign = HorizontalAlignment.Right;
            this.btnOK.Location = new System.Drawing.Point(154, 246);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 246);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 282);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.chkOverride);
            this.Controls.Add(this.txtMaxRetries);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtTimeout);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbBaudRate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtComPort);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rdoRemote);
            this.Controls.Add(this.rdoDirect);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.Name = "CommDialog";
            this.Text = "Add Communication";
            this.Load += new System.EventHandler(this.CommDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
