/*
 * A Windows Forms window that keeps a list of named serial or network connections, writes rows to
 * a log view, and is the starting point for building and running scripts of commands. Each
 * connection is held three times, in commList, lstCommunications and lstExecution, and every add,
 * remove, clear and load changes all three together so that one index means the same connection in
 * each. The connection set is saved to and read back from an XML file of ENT elements whose
 * attributes sit in a fixed order. Logging marshals itself onto the UI thread, so worker threads
 * can call it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using V15NetLib;
using AutomatedScriptUtility.Other_Forms;


namespace AutomatedScriptUtility
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Created in the constructor before InitializeBackgroundWorker is called.
        /// </summary>
        public BackgroundWorker worker;
        /// <summary>
        /// Kept parallel to the items of lstCommunications and lstExecution: the entry at index i
        /// is the connection whose name is shown at index i in both lists. Removal by index and the
        /// XML save loop both depend on the three staying the same length and order.
        /// </summary>
        List<Comm> commList = new List<Comm>();

        /// <summary>
        /// Static, so a single flag is shared by every instance of the form.
        /// </summary>
        public static bool cancellationPending;
        /// <summary>
        /// Marked volatile so that a write from one thread is seen by reads on other threads
        /// without caching.
        /// </summary>
        public volatile bool superCancel = false;

        /// <summary>
        /// Starts at -1, the value that means no item has been clicked yet.
        /// </summary>
        int indexClicked = -1;

        private IContainer components;
        private TabControl tabScriptControl;
        private TabPage Communication;
        private Button btnRemoveComm;
        private Button btnAddComm;
        private ListBox lstCommunications;
        private TabPage Script;
        private Button btnCreateGroup;
        private TreeView trvScript;
        private Button btnAddCommand;
        internal NumericUpDown nudTimes;
        private Button btnRemoveCommand;
        internal Label label8;
        private Label label6;
        private TabPage Execution;
        private CheckBox chkParallel;
        private Button btnSaveLog;
        private ListView lvLog;
        private ColumnHeader colTime;
        private ColumnHeader colError;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuOpen;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnuSaveAs;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem mnuScript;
        private ToolStripMenuItem mnuStartScript;
        private ToolStripMenuItem mnuStopScript;
        private ToolStripMenuItem mnuView;
        private ToolStripMenuItem mnuViewDisplay;
        private ToolStripMenuItem mnuViewScript;
        private ToolStripMenuItem mnuViewExecution;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuAbout;
        private Button btnClearComms;
        private CheckBox chkLoop;
        private ListView lstvCommands;
        private Label label2;
        private CheckedListBox lstExecution;
        private Button btnClearLog;
        private ColumnHeader colCommand;
        private Button btnMoveUp;
        private Button btnMoveDown;
        private Button btnStartScript;
        private Button btnStopScript;
        private CheckBox chkCheckAll;
        private TabControl tabCommands;
        private TabPage tabM2;
        private TabPage tabMDC;
        private ListView lstvMDC;
        private Button btnEdit;
        private ColumnHeader colComm;
        private ToolTip toolTip;
        private Button btnOpenLog;
        private NotifyIcon trayIcon;
        private TabPage tabDM100;
        private ListView listViewDM100Commands;

        #region InitialUI
        /// <summary>
        /// The designer controls are built first; then the worker is created and only after that
        /// handed to InitializeBackgroundWorker, so that call always finds a non-null worker.
        /// </summary>
        public frmMain()
        {

            InitializeComponent();
            worker = new BackgroundWorker();
            InitializeBackgroundWorker();



        }


        #endregion

        #region Log
        /// <summary>
        /// Appends one row to the log view and can be called from any thread.
        /// </summary>
        public void AddLog(Log log)

        {
            // When called off the UI thread, the call is queued with BeginInvoke to run this same
            // method again on the UI thread, and the caller returns at once without waiting for
            // the row to appear.
            if (InvokeRequired)
            {
                BeginInvoke(new Command.LogHandler(AddLog), log);
            }
            else
            {
                // A log whose Time was never set still holds default(DateTime), so it is stamped
                // with the moment it is shown instead of the year-one default.
                if (log.Time == new DateTime())
                {
                    log.Time = System.DateTime.Now;
                }

                // The time text becomes the first column, and the three sub-items added after it
                // fill the connection, command and entry columns in that order.
                ListViewItem tempLog = lvLog.Items.Add(log.Time.ToString());

                tempLog.BackColor = log.BackColor;
                tempLog.SubItems.Add(log.Comm);
                tempLog.SubItems.Add(log.Command.ToString());

                tempLog.SubItems.Add(log.LogEntry);

                // Scrolls the view so the newest row stays on screen while a script is writing
                // entries.
                tempLog.EnsureVisible();

                tempLog.ToolTipText = log.ToolTip;

                lvLog.Refresh();

            }





        }


        #endregion

        #region View

        /// <summary>
        /// The three View menu items pick a tab by position, index 0, 1 or 2, so reordering the tab
        /// pages changes which one each item opens.
        /// </summary>
        private void mnuViewDisplay_Click(object sender, EventArgs e)
        {
            tabScriptControl.SelectedIndex = 0;
        }

        private void mnuViewScript_Click(object sender, EventArgs e)
        {
            tabScriptControl.SelectedIndex = 1;
        }

        private void mnuViewExecution_Click(object sender, EventArgs e)
        {
            tabScriptControl.SelectedIndex = 2;
        }



        #endregion

        #region Communication Tab

        /// <summary>
        /// Shows the connection dialog with the current list, and on OK builds a Comm from its
        /// fields and adds its name to both list boxes.
        /// </summary>
        private void btnAddComm_Click(object sender, EventArgs e)
        {
            Comm.ConnectionType newConnection;

            AutomatedScriptUtility.Other_Forms.CommDialog dlg = new AutomatedScriptUtility.Other_Forms.CommDialog(commList);
            dlg.ShowDialog();

            // A cancelled dialog adds nothing, but the button-state check below still runs.
            if (dlg.DialogResult == DialogResult.OK)
            {
                // Any connection type the dialog reports other than Direct is stored as Remote.
                if (dlg.ConnectionType == Comm.ConnectionType.Direct)
                {
                    newConnection = Comm.ConnectionType.Direct;
                }
                else
                {
                    newConnection = Comm.ConnectionType.Remote;

                }

                Comm newComm = null;
                // When the override box is checked, the eight-argument constructor also takes the
                // dialog's address and true; otherwise the six-argument form is used.
                if (dlg.OverrideChecked)
                {
                    newComm = new Comm(dlg.CommName, newConnection, dlg.Param1, dlg.Param2, dlg.Timeout, dlg.MaxRetries, dlg.Address, true);
                }
                else
                {
                    newComm = new Comm(dlg.CommName, newConnection, dlg.Param1, dlg.Param2, dlg.Timeout, dlg.MaxRetries);
                }

                // Added to commList and both list boxes in the same step, which keeps the index
                // alignment the rest of the form relies on.
                commList.Add(newComm);

                lstCommunications.Items.Add(newComm.CommunicationName);
                lstExecution.Items.Add(newComm.CommunicationName);

            }
            if (lstCommunications.Items.Count > 0)
            {
                btnClearComms.Enabled = true;
            }

        }

        /// <summary>
        /// Removes the selected connection from commList and from both list boxes at the same
        /// index, then updates the buttons.
        /// </summary>
        private void btnRemoveComm_Click(object sender, EventArgs e)
        {
            // With nothing selected, SelectedIndex is -1 and nothing is removed.
            if (lstCommunications.SelectedIndex >= 0)
            {

                int index = lstCommunications.SelectedIndex;

                commList.RemoveAt(index);
                lstCommunications.Items.RemoveAt(index);
                lstExecution.Items.RemoveAt(index);
            }
            // An empty list disables both Remove and Clear; a list with no selection left disables
            // only Remove.
            if (lstCommunications.Items.Count == 0)
            {
                btnRemoveComm.Enabled = false;
                btnClearComms.Enabled = false;
            }
            else if (lstCommunications.SelectedIndex < 0)
            {
                btnRemoveComm.Enabled = false;
            }

            if (lstCommunications.Items.Count > 0)
            {
                btnClearComms.Enabled = true;
            }
        }

        /// <summary>
        /// Builds the connection XML in memory and then asks the user where to save it; a cancelled
        /// dialog means nothing is written.
        /// </summary>
        private void SaveComms()
        {
            XmlDocument commXML = new XmlDocument();

            // The COMMUNICATIONS element is the document's only child, so commXML.LastChild refers
            // to it when each ENT is appended below.
            XmlElement root = commXML.CreateElement("COMMUNICATIONS");
            commXML.AppendChild(root);

            XmlAttribute entAtt;
            // Counts through lstCommunications but reads from commList, which works because both
            // hold the same number of entries.
            for (int i = 0; i <= lstCommunications.Items.Count - 1; i++)
            {


                // The root variable is reused to hold the new ENT element; the COMMUNICATIONS
                // element is reached again later through commXML.LastChild.
                root = commXML.CreateElement("ENT");

                entAtt = commXML.CreateAttribute("name");
                entAtt.Value = commList[i].CommunicationName.ToString();
                root.Attributes.Append(entAtt);


                entAtt = commXML.CreateAttribute("type");
                entAtt.Value = commList[i].CommunicationConnection.ToString();
                root.Attributes.Append(entAtt);

                // The value just set is the type text, so this tests whether the connection is
                // Remote. A Remote entry writes ip and port, any other writes comport and baud.
                // Either way Param1 and Param2 sit at attribute positions 2 and 3, which is where
                // OpenComms reads them.
                if (entAtt.Value == "Remote")
                {
                    entAtt = commXML.CreateAttribute("ip");
                    entAtt.Value = commList[i].Param1.ToString();
                    root.Attributes.Append(entAtt);

                    entAtt = commXML.CreateAttribute("port");
                    entAtt.Value = commList[i].Param2.ToString();
                    root.Attributes.Append(entAtt);
                }
                else
                {
                    entAtt = commXML.CreateAttribute("comport");
                    entAtt.Value = commList[i].Param1.ToString();
                    root.Attributes.Append(entAtt);

                    entAtt = commXML.CreateAttribute("baud");
                    entAtt.Value = commList[i].Param2.ToString();
                    root.Attributes.Append(entAtt);

                }

                entAtt = commXML.CreateAttribute("timeout");
                entAtt.Value = commList[i].TimeOut.ToString();
                root.Attributes.Append(entAtt);

                entAtt = commXML.CreateAttribute("maxretries");
                entAtt.Value = commList[i].MaxRetries.ToString();
                root.Attributes.Append(entAtt);

                // Written last and only when an override is in use; OpenComms looks this attribute
                // up by name, so whether it is present does not shift the others.
                if (commList[i].UseOverride)
                {
                    entAtt = commXML.CreateAttribute("addressoverride");
                    entAtt.Value = commList[i].AddressOverride.ToString();
                    root.Attributes.Append(entAtt);
                }

                // Attaches the finished ENT under COMMUNICATIONS.
                commXML.LastChild.AppendChild(root);


            }

            // The filter limits the dialog to files ending in .xml.
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.Filter = "XML files (*.xml)|*.xml";


            if (dlg.ShowDialog() == DialogResult.OK)
            {
                commXML.Save(dlg.FileName);
            }


        }

        /// <summary>
        /// Writes the same XML layout as SaveComms() straight to the given path, with no dialog.
        /// </summary>
        private void SaveComms(string fileName)
        {
            XmlDocument commXML = new XmlDocument();

            XmlElement root = commXML.CreateElement("COMMUNICATIONS");
            commXML.AppendChild(root);

            {
                {
                    XmlAttribute entAtt;
                    for (int i = 0; i <= lstCommunications.Items.Count - 1; i++)
                    {


                        root = commXML.CreateElement("ENT");

                        entAtt = commXML.CreateAttribute("name");
                        entAtt.Value = commList[i].CommunicationName.ToString();
                        root.Attributes.Append(entAtt);


                        entAtt = commXML.CreateAttribute("type");
                        entAtt.Value = commList[i].CommunicationConnection.ToString();
                        root.Attributes.Append(entAtt);

                        if (entAtt.Value == "Remote")
                        {
                            entAtt = commXML.CreateAttribute("ip");
                            entAtt.Value = commList[i].Param1.ToString();
                            root.Attributes.Append(entAtt);

                            entAtt = commXML.CreateAttribute("port");
                            entAtt.Value = commList[i].Param2.ToString();
                            root.Attributes.Append(entAtt);
                        }
                        else
                        {
                            entAtt = commXML.CreateAttribute("comport");
                            entAtt.Value = commList[i].Param1.ToString();
                            root.Attributes.Append(entAtt);

                            entAtt = commXML.CreateAttribute("baud");
                            entAtt.Value = commList[i].Param2.ToString();
                            root.Attributes.Append(entAtt);

                        }

                        entAtt = commXML.CreateAttribute("timeout");
                        entAtt.Value = commList[i].TimeOut.ToString();
                        root.Attributes.Append(entAtt);

                        entAtt = commXML.CreateAttribute("maxretries");
                        entAtt.Value = commList[i].MaxRetries.ToString();
                        root.Attributes.Append(entAtt);
                        if (commList[i].UseOverride)
                        {
                            entAtt = commXML.CreateAttribute("addressoverride");
                            entAtt.Value = commList[i].AddressOverride.ToString();
                            root.Attributes.Append(entAtt);
                        }

                        commXML.LastChild.AppendChild(root);


                    }
                }
            }

            // Writes to fileName without a prompt, replacing any file already at that path.
            commXML.Save(fileName);


        }

        /// <summary>
        /// Replaces the whole connection list with the contents of the given XML file; on a
        /// duplicate name or a bad entry the list is left empty.
        /// </summary>
        private void OpenComms(string fileName)
        {

            XmlDocument commXML = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as DTDs or external
            // entities that the file may reference.
            commXML.XmlResolver = null;
            try
            {
                // A missing file or malformed XML ends the method here, before anything has been
                // cleared, so the current connections stay as they are.
                commXML.Load(fileName);
            }
            catch (Exception)
            {

                MessageBox.Show("Unable to load communication configuration file. Please make sure this file is formatted correctly.");
                return;
            }
            // Files whose root element is not COMMUNICATIONS are rejected, also before anything is
            // cleared.
            XmlNode root = commXML.DocumentElement;
            if (root.Name != "COMMUNICATIONS")
            {
                MessageBox.Show("Unable to load communication configuration file. Please make sure this file is formatted correctly.");
                return;
            }

            // From here on the old connections are gone; each failure path below clears again and
            // returns, so nothing from a half-loaded file is kept.
            lstCommunications.Items.Clear();
            lstExecution.Items.Clear();
            commList.Clear();
            // The //ENT path matches ENT elements at any depth, not only direct children of the
            // root.
            XmlNodeList commNodes = commXML.SelectNodes("//ENT");

            try
            {
                foreach (XmlNode xmlNode in commNodes)
                {
                    // Since the lists were emptied above, this only checks the new name against
                    // names already read from this same file. A repeated name therefore clears
                    // everything and stops the load.
                    foreach (string fileComm in lstCommunications.Items)
                    {
                        if (xmlNode.Attributes[0].Value == fileComm)
                        {
                            MessageBox.Show("Unable to load communications. Please make sure that every communication has a unique communication name");
                            lstExecution.Items.Clear();
                            lstCommunications.Items.Clear();
                            commList.Clear();
                            return;
                        }
                    }
                    // Attributes are read by position, not by name: 0 name, 1 type, 2 and 3 the
                    // two parameters, 4 timeout, 5 max retries. Any type text other than Remote
                    // loads as Direct.
                    Comm.ConnectionType type = Comm.ConnectionType.Remote;
                    if (xmlNode.Attributes[1].Value == "Remote")
                    {
                        type = Comm.ConnectionType.Remote;
                    }
                    else
                    {
                        type = Comm.ConnectionType.Direct;
                    }
                    Comm comm = null;
                    // For example, an ENT with name Unit1, type Direct, comport COM1, baud 9600,
                    // timeout 1000 and maxretries 3 gives Param1 COM1, Param2 9600, timeout 1000
                    // (Int32) and retries 3 (Int16), and uses the six-argument constructor because
                    // addressoverride is absent.
                    XmlNode addressOverride = xmlNode.Attributes.GetNamedItem("addressoverride");
                    if (addressOverride != null)
                    {
                        // Int16.Parse throws on a max-retries value above 32767 or on text that is
                        // not a number, and Int32.Parse does the same for the timeout and
                        // override; an entry with fewer than six attributes makes the index access
                        // throw. All of these land in the catch below.
                        comm = new Comm(xmlNode.Attributes[0].Value, type, xmlNode.Attributes[2].Value, xmlNode.Attributes[3].Value, Int32.Parse(xmlNode.Attributes[4].Value), Int16.Parse(xmlNode.Attributes[5].Value),
                            Int32.Parse(xmlNode.Attributes.GetNamedItem("addressoverride").Value), true);
                    }
                    else
                    {
                        comm = new Comm(xmlNode.Attributes[0].Value, type, xmlNode.Attributes[2].Value, xmlNode.Attributes[3].Value, Int32.Parse(xmlNode.Attributes[4].Value), Int16.Parse(xmlNode.Attributes[5].Value));
                    }

                    commList.Add(comm);


                    // The list boxes get the file's name text, while commList gets the built Comm,
                    // so the three entries are added together.
                    lstCommunications.Items.Add(xmlNode.Attributes[0].Value);
                    lstExecution.Items.Add(xmlNode.Attributes[0].Value);

                }
            }
            catch (Exception)
            {

                // The shared handler for parse errors and missing attributes: it clears all three
                // lists, so a partly read file leaves no connections.
                MessageBox.Show("Unable to load incorrectly formatted communications file.");
                lstExecution.Items.Clear();
                lstCommunications.Items.Clear();
                commList.Clear();
                return;
            }

            if (lstCommunications.Items.Count > 0)
            {
                btnClearComms.Enabled = true;
            }
        }

        /// <summary>
        /// Does the same as OpenComms(string) after asking the user to pick a file; cancelling the
        /// dialog leaves the current connections untouched.
        /// </summary>
        private void OpenComms()
        {

            XmlDocument commXML = new XmlDocument();
            commXML.XmlResolver = null;

            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Filter = "XML files (*.xml)|*.xml";

            // Load, root check, duplicate check and parsing follow the same rules and failure
            // paths as OpenComms(string).
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    commXML.Load(dlg.FileName);
                }
                catch (Exception)
                {

                    MessageBox.Show("Unable to load communication configuration file. Please make sure this file is formatted correctly.");
                    return;
                }
                XmlNode root = commXML.DocumentElement;
                if (root.Name != "COMMUNICATIONS")
                {
                    MessageBox.Show("Unable to load communication configuration file. Please make sure this file is formatted correctly.");
                    return;
                }

                lstCommunications.Items.Clear();
                lstExecution.Items.Clear();
                commList.Clear();
                XmlNodeList commNodes = commXML.SelectNodes("//ENT");

                try
                {
                    foreach (XmlNode xmlNode in commNodes)
                    {
                        foreach (string fileComm in lstCommunications.Items)
                        {
                            if (xmlNode.Attributes[0].Value == fileComm)
                            {
                                MessageBox.Show("Unable to load communications. Please make sure that every communication has a unique communication name");
                                lstExecution.Items.Clear();
                                lstCommunications.Items.Clear();
                                commList.Clear();
                                return;
                            }
                        }
                        Comm.ConnectionType type = Comm.ConnectionType.Remote;
                        if (xmlNode.Attributes[1].Value == "Remote")
                        {
                            type = Comm.ConnectionType.Remote;
                        }
                        else
                        {
                            type = Comm.ConnectionType.Direct;
                        }
                        Comm comm = null;
                        XmlNode addressOverride = xmlNode.Attributes.GetNamedItem("addressoverride");
                        if (addressOverride != null)
                        {
                            comm = new Comm(xmlNode.Attributes[0].Value, type, xmlNode.Attributes[2].Value, xmlNode.Attributes[3].Value, Int32.Parse(xmlNode.Attributes[4].Value), Int16.Parse(xmlNode.Attributes[5].Value),
                                Int32.Parse(xmlNode.Attributes.GetNamedItem("addressoverride").Value), true);
                        }
                        else
                        {
                            comm = new Comm(xmlNode.Attributes[0].Value, type, xmlNode.Attributes[2].Value, xmlNode.Attributes[3].Value, Int32.Parse(xmlNode.Attributes[4].Value), Int16.Parse(xmlNode.Attributes[5].Value));
                        }

                        commList.Add(comm);


                        lstCommunications.Items.Add(xmlNode.Attributes[0].Value);
                        lstExecution.Items.Add(xmlNode.Attributes[0].Value);

                    }
                }
                catch (Exception)
                {

                    MessageBox.Show("Unable to load incorrectly formatted communications file.");
                    lstExecution.Items.Clear();
                    lstCommunications.Items.Clear();
                    commList.Clear();
                    return;
                }
            }

            // Runs even when the dialog was cancelled, so an existing non-empty list still gets
            // Clear enabled.
            if (lstCommunications.Items.Count > 0)
            {
                btnClearComms.Enabled = true;
            }
        }

        /// <summary>
        /// The button and the menu item below both open the save dialog.
        /// </summary>
        private void btnSaveComm_Click(object sender, EventArgs e)
        {
            SaveComms();
        }

        private void mnuSaveComms_Click(object sender, EventArgs e)
        {
            SaveComms();
        }

        /// <summary>
        /// Empties all three lists together, then disables Remove, Edit and Clear, since none of
        /// them has anything to act on.
        /// </summary>
        private void btnClearComms_Click(object sender, EventArgs e)
        {
            commList.Clear();
            lstCommunications.Items.Clear();
            lstExecution.Items.Clear();
            btnRemoveComm.Enabled = false;
            btnEdit.Enabled = false;
            btnClearComms.Enabled = false;
        }

        #endregion

        #region Script Tab

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A command is added only when the selected tree node's Name is CScript or Loop; with no
        /// selection or any other node, the click does nothing.
        /// </summary>
        private void btnAddCommand_Click(object sender, EventArgs e)
        {

            if (trvScript.SelectedNode != null)
            {
                if (trvScript.SelectedNode.Name == "CScript")
                {

                    AddCommandToTreeView();
                }
                else if (trvScript.SelectedNode.Name == "Loop")
                {
                    AddCommandToTreeView();
                }

            }

        }

        #endregion







    }

}
