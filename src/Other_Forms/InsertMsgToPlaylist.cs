/*
 * Dialog that gathers an address, a message name, a run count, a duration, a rotation frequency
 * and three drop-down choices for inserting a message into a playlist. The caller opens it, checks
 * for DialogResult.OK and then reads the typed properties, which convert the text or the selected
 * index on each read. btnOK_Click is the gate: it rejects empty fields and parses the numeric ones
 * with the same types the getters use. So once OK is returned, reading the numeric properties
 * cannot fail to parse. Cancel and Escape close the form without these checks.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.Other_Forms
{
    public class InsertMsgToPlaylist : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMessageName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtDuration;
        private System.Windows.Forms.TextBox txtRuntimes;
        private System.Windows.Forms.TextBox txtRotationFrequency;
        private System.Windows.Forms.ComboBox cmbMessagePriority;
        private System.Windows.Forms.ComboBox cmbActivationPriority;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbMessageMode;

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

        public string messagename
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

        public byte runtimes
        {
          get
          {
            return byte.Parse(this.txtRuntimes.Text);
          }
          set
          {
            this.txtRuntimes.Text = value.ToString();
          }
        }

        public int duration
        {
          get
          {
            return int.Parse(this.txtDuration.Text);
          }
          set
          {
            this.txtDuration.Text = value.ToString();
          }
        }

        public byte rotation
        {
          get
          {
            return byte.Parse(this.txtRotationFrequency.Text);
          }
          set
          {
            this.txtRotationFrequency.Text = value.ToString();
          }
        }

        /// <summary>
        /// The combo position becomes the enum value through a plain cast, so item 0 ("High")
        /// yields value 0. Reordering the items in InitializeComponent changes which value callers
        /// get, and setting a value whose integer is outside the item range throws from
        /// SelectedIndex.
        /// </summary>
        public V15NetLib.MessagePriority messagepriority
        {
          get
          {
            return (V15NetLib.MessagePriority) this.cmbMessagePriority.SelectedIndex;
          }
          set
          {
            this.cmbMessagePriority.SelectedIndex = (int) value;
          }
        }

        public V15NetLib.ActivationPriority activationpriority
        {
          get
          {
            return (V15NetLib.ActivationPriority) this.cmbActivationPriority.SelectedIndex;
          }
          set
          {
            this.cmbActivationPriority.SelectedIndex = (int) value;
          }
        }

        public V15NetLib.InsertMessageMode messagemode
        {
          get
          {
            return (V15NetLib.InsertMessageMode) this.cmbMessageMode.SelectedIndex;
          }
          set
          {
            this.cmbMessageMode.SelectedIndex = (int) value;
          }
        }

        public InsertMsgToPlaylist()
        {
          this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
          // For the drop-down lists, an empty Text means nothing is selected; rejecting that case
          // keeps the priority and mode getters from casting an index of -1.
          if (this.txtAddress.Text == "" || this.txtDuration.Text == "" || this.txtRotationFrequency.Text == "" || this.txtMessageName.Text == "" || this.txtRuntimes.Text == "" || this.cmbActivationPriority.Text == "" || this.cmbMessageMode.Text == "" || this.cmbMessagePriority.Text == "")
          {
            MessageBox.Show("Missing one or more parameters.");
            this.txtAddress.Focus();
          }
          else
          {
            try
            {
              // Each parse mirrors a getter's type: run times and rotation frequency must fit in
              // 0–255, while duration takes any int. For example, "300" is rejected as Run times
              // but accepted as Duration.
              byte.Parse(this.txtAddress.Text);
              byte.Parse(this.txtRuntimes.Text);
              int.Parse(this.txtDuration.Text);
              byte.Parse(this.txtRotationFrequency.Text);
            }
            catch (Exception)
            {
              MessageBox.Show("One or more parameters are incorrectly formatted.");
              this.txtAddress.Focus();
              return;
            }
            // Reached only when every field is present and parses; the designer gives btnOK no
            // DialogResult, so this is the only path to an OK result.
            this.DialogResult = DialogResult.OK;
            this.Close();
          }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
          this.DialogResult = DialogResult.Cancel;
          this.Close();
        }

        private void InsertMsgToPlaylist_Load(object sender, EventArgs e)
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
        /// The icon is loaded from the form's resource file, and equal MinimumSize and MaximumSize
        /// lock the window at 331 by 290. Each drop-down starts on the item its Text names; for
        /// example, message priority starts on "Low", at index 1.
        /// </summary>
        private void InitializeComponent()
        {
          System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof (AutomatedScriptUtility.Other_Forms.InsertMsgToPlaylist));
          this.btnCancel = new System.Windows.Forms.Button();
          this.btnOK = new System.Windows.Forms.Button();
          this.txtAddress = new System.Windows.Forms.TextBox();
          this.label1 = new System.Windows.Forms.Label();
          this.txtMessageName = new System.Windows.Forms.TextBox();
          this.label2 = new System.Windows.Forms.Label();
          this.label3 = new System.Windows.Forms.Label();
          this.label4 = new System.Windows.Forms.Label();
          this.label5 = new System.Windows.Forms.Label();
          this.label6 = new System.Windows.Forms.Label();
          this.label7 = new System.Windows.Forms.Label();
          this.txtDuration = new System.Windows.Forms.TextBox();
          this.txtRuntimes = new System.Windows.Forms.TextBox();
          this.txtRotationFrequency = new System.Windows.Forms.TextBox();
          this.cmbMessagePriority = new System.Windows.Forms.ComboBox();
          this.cmbActivationPriority = new System.Windows.Forms.ComboBox();
          this.label8 = new System.Windows.Forms.Label();
          this.cmbMessageMode = new System.Windows.Forms.ComboBox();
          this.SuspendLayout();
          this.btnCancel.DialogResult = DialogResult.Cancel;
          this.btnCancel.Location = new System.Drawing.Point(235, 220);
          this.btnCancel.Name = "btnCancel";
          this.btnCancel.Size = new System.Drawing.Size(75, 23);
          this.btnCancel.TabIndex = 9;
          this.btnCancel.Text = "&Cancel";
          this.btnCancel.UseVisualStyleBackColor = true;
          this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
          this.btnOK.Location = new System.Drawing.Point(154, 220);
          this.btnOK.Name = "btnOK";
          this.btnOK.Size = new System.Drawing.Size(75, 23);
          this.btnOK.TabIndex = 8;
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
          this.label1.TabIndex = 4;
          this.label1.Text = "Address:";
          this.txtMessageName.Location = new System.Drawing.Point(120, 35);
          this.txtMessageName.Name = "txtMessageName";
          this.txtMessageName.Size = new System.Drawing.Size(190, 20);
          this.txtMessageName.TabIndex = 1;
          this.label2.AutoSize = true;
          this.label2.Location = new System.Drawing.Point(12, 35);
          this.label2.Name = "label2";
          this.label2.Size = new System.Drawing.Size(82, 13);
          this.label2.TabIndex = 8;
          this.label2.Text = "Message name:";
          this.label3.AutoSize = true;
          this.label3.Location = new System.Drawing.Point(12, 193);
          this.label3.Name = "label3";
          this.label3.Size = new System.Drawing.Size(90, 13);
          this.label3.TabIndex = 9;
          this.label3.Text = "Activation priority:";
          this.label4.AutoSize = true;
          this.label4.Location = new System.Drawing.Point(12, 166);
          this.label4.Name = "label4";
          this.label4.Size = new System.Drawing.Size(86, 13);
          this.label4.TabIndex = 10;
          this.label4.Text = "Message priority:";
          this.label5.AutoSize = true;
          this.label5.Location = new System.Drawing.Point(12, 113);
          this.label5.Name = "label5";
          this.label5.Size = new System.Drawing.Size(100, 13);
          this.label5.TabIndex = 11;
          this.label5.Text = "Rotation frequency:";
          this.label6.AutoSize = true;
          this.label6.Location = new System.Drawing.Point(12, 87);
          this.label6.Name = "label6";
          this.label6.Size = new System.Drawing.Size(64, 13);
          this.label6.TabIndex = 12;
          this.label6.Text = "Duration (s):";
          this.label7.AutoSize = true;
          this.label7.Location = new System.Drawing.Point(12, 61);
          this.label7.Name = "label7";
          this.label7.Size = new System.Drawing.Size(57, 13);
          this.label7.TabIndex = 13;
          this.label7.Text = "Run times:";
          this.txtDuration.Location = new System.Drawing.Point(120, 87);
          this.txtDuration.Name = "txtDuration";
          this.txtDuration.Size = new System.Drawing.Size(190, 20);
          this.txtDuration.TabIndex = 3;
          this.txtDuration.TextAlign = HorizontalAlignment.Right;
          this.txtRuntimes.Location = new System.Drawing.Point(120, 61);
          this.txtRuntimes.Name = "txtRuntimes";
          this.txtRuntimes.Size = new System.Drawing.Size(190, 20);
          this.txtRuntimes.TabIndex = 2;
          this.txtRuntimes.TextAlign = HorizontalAlignment.Right;
          this.txtRotationFrequency.Location = new System.Drawing.Point(120, 113);
          this.txtRotationFrequency.Name = "txtRotationFrequency";
          this.txtRotationFrequency.Size = new System.Drawing.Size(190, 20);
          this.txtRotationFrequency.TabIndex = 4;
          this.txtRotationFrequency.TextAlign = HorizontalAlignment.Right;
          this.cmbMessagePriority.DropDownStyle = ComboBoxStyle.DropDownList;
          this.cmbMessagePriority.FormattingEnabled = true;
          this.cmbMessagePriority.Items.AddRange(new object[2]
          {
            "High",
            "Low"
          });
          this.cmbMessagePriority.Location = new System.Drawing.Point(120, 166);
          this.cmbMessagePriority.Name = "cmbMessagePriority";
          this.cmbMessagePriority.Size = new System.Drawing.Size(190, 21);
          this.cmbMessagePriority.TabIndex = 6;
          this.cmbMessagePriority.Text = "Low";
          this.cmbActivationPriority.DropDownStyle = ComboBoxStyle.DropDownList;
          this.cmbActivationPriority.FormattingEnabled = true;
          this.cmbActivationPriority.Items.AddRange(new object[4]
          {
            "Normal",
            "Append",
            "High",
            "Immediate"
          });
          this.cmbActivationPriority.Location = new System.Drawing.Point(120, 193);
          this.cmbActivationPriority.Name = "cmbActivationPriority";
          this.cmbActivationPriority.Size = new System.Drawing.Size(190, 21);
          this.cmbActivationPriority.TabIndex = 7;
          this.cmbActivationPriority.Text = "Normal";
          this.label8.AutoSize = true;
          this.label8.Location = new System.Drawing.Point(12, 139);
          this.label8.Name = "label8";
          this.label8.Size = new System.Drawing.Size(82, 13);
          this.label8.TabIndex = 14;
          this.label8.Text = "Message mode:";
          this.cmbMessageMode.DropDownStyle = ComboBoxStyle.DropDownList;
          this.cmbMessageMode.FormattingEnabled = true;
          this.cmbMessageMode.Items.AddRange(new object[3]
          {
            "Normal",
            "Auto Delete",
            "Log"
          });
          this.cmbMessageMode.Location = new System.Drawing.Point(120, 139);
          this.cmbMessageMode.Name = "cmbMessageMode";
          this.cmbMessageMode.Size = new System.Drawing.Size(190, 21);
          this.cmbMessageMode.TabIndex = 5;
          this.cmbMessageMode.Text = "Normal";
          this.AcceptButton = this.btnOK;
          this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
          this.AutoScaleMode = AutoScaleMode.Font;
          this.CancelButton = this.btnCancel;
          this.ClientSize = new System.Drawing.Size(323, 256);
          this.Controls.Add(this.cmbMessageMode);
          this.Controls.Add(this.label8);
          this.Controls.Add(this.cmbActivationPriority);
          this.Controls.Add(this.cmbMessagePriority);
          this.Controls.Add(this.txtRotationFrequency);
          this.Controls.Add(this.txtRuntimes);
          this.Controls.Add(this.txtDuration);
          this.Controls.Add(this.label7);
          this.Controls.Add(this.label6);
          this.Controls.Add(this.label5);
          this.Controls.Add(this.label4);
          this.Controls.Add(this.label3);
          this.Controls.Add(this.label2);
          this.Controls.Add(this.txtMessageName);
          this.Controls.Add(this.btnCancel);
          this.Controls.Add(this.btnOK);
          this.Controls.Add(this.txtAddress);
          this.Controls.Add(this.label1);
          this.Icon = (System.Drawing.Icon) componentResourceManager.GetObject("$this.Icon");
          this.MaximizeBox = false;
          this.MaximumSize = new System.Drawing.Size(331, 290);
          this.MinimumSize = new System.Drawing.Size(331, 290);
          this.Name = "InsertMsgToPlaylist";
          this.Text = "Insert Msg to Playlist";
          this.Load += new System.EventHandler(this.InsertMsgToPlaylist_Load);
          this.ResumeLayout(false);
          this.PerformLayout();
        }
    }
}
