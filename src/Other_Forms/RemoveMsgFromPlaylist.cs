/*
 * Dialog that collects an address, a message name, a playlist ID and an auto-delete flag for
 * removing a message from a playlist. The caller shows it and, on DialogResult.OK, reads the
 * public properties, which read the controls' current state. btnOK_Click requires the three text
 * boxes to be filled and the address and playlist ID to parse before it closes with OK. The
 * checkbox needs no check, because Checked is always true or false.
 */
using System;
using System.Windows.Forms;

namespace AutomatedScriptUtility.Other_Forms
{
    public class RemoveMsgFromPlaylist : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMessageName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPlaylistID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkAutoDelete;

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

        /// <summary>
        /// Parsed as an int on every read, so negative text such as "-1" is accepted, while the
        /// address getter accepts only 0–255.
        /// </summary>
        public int PlaylistID
        {
            get
            {
                return int.Parse(this.txtPlaylistID.Text);
            }
            set
            {
                this.txtPlaylistID.Text = value.ToString();
            }
        }

        public bool autodelete
        {
            get
            {
                return this.chkAutoDelete.Checked;
            }
            set
            {
                this.chkAutoDelete.Checked = value;
            }
        }

        public RemoveMsgFromPlaylist()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.txtAddress.Text == "" || this.txtMessageName.Text == "" || this.txtPlaylistID.Text == "")
            {
                MessageBox.Show("Missing one or more parameters.");
                this.txtAddress.Focus();
            }
            else
            {
                try
                {
                    // These parses use the same types as the getters, so once OK is set, reading
                    // address and PlaylistID cannot throw; "256" in Address fails here instead.
                    byte.Parse(this.txtAddress.Text);
                    int.Parse(this.txtPlaylistID.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("One or more parameters are incorrectly formatted.");
                    this.txtAddress.Focus();
                    return;
                }
                // Only reached after both checks pass; the designer gives btnOK no DialogResult,
                // so an OK result exists only through this path.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void RemoveMsgFromPlaylist_Load(object sender, EventArgs e)
        {
            this.txtAddress.Focus();
        }

        /// <summary>
        /// The code shown never assigns components, so the null check keeps the container dispose
        /// from throwing; base.Dispose still runs to dispose the form and its child controls.
        /// </summary>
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
            this.txtMessageName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPlaylistID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkAutoDelete = new System.Windows.Forms.CheckBox();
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
            this.txtMessageName.Location = new System.Drawing.Point(120, 35);
            this.txtMessageName.Name = "txtMessageName";
            this.txtMessageName.Size = new System.Drawing.Size(190, 20);
            this.txtMessageName.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Message name:";
            this.txtPlaylistID.Location = new System.Drawing.Point(120, 61);
            this.txtPlaylistID.Name = "txtPlaylistID";
            this.txtPlaylistID.Size = new System.Drawing.Size(190, 20);
            this.txtPlaylistID.TabIndex = 2;
            this.txtPlaylistID.Text = "0";
            this.txtPlaylistID.TextAlign = HorizontalAlignment.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Playlist ID:";
            this.chkAutoDelete.AutoSize = true;
            this.chkAutoDelete.Location = new System.Drawing.Point(120, 87);
            this.chkAutoDelete.Name = "chkAutoDelete";
            this.chkAutoDelete.Size = new System.Drawing.Size(81, 17);
            this.chkAutoDelete.TabIndex = 3;
            this.chkAutoDelete.Text = "Auto delete";
            this.chkAutoDelete.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(323, 154);
            this.Controls.Add(this.chkAutoDelete);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtPlaylistID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMessageName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.Name = "RemoveMsgFromPlaylist";
            this.Text = "Remove Msg from Playlist";
            this.Load += new System.EventHandler(this.RemoveMsgFromPlaylist_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
