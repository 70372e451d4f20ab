namespace AutomatedScriptUtility
{
    public partial class frmMain
    {
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("M2 Commands", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Other", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("MDC Commands", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("Other", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup5 = new System.Windows.Forms.ListViewGroup("DM100 Commands", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup6 = new System.Windows.Forms.ListViewGroup("Other", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("CScript (1)");
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScript = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStartScript = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStopScript = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewScript = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewExecution = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tabScriptControl = new System.Windows.Forms.TabControl();
            this.Communication = new System.Windows.Forms.TabPage();
            this.lstCommunications = new System.Windows.Forms.ListBox();
            this.btnAddComm = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnRemoveComm = new System.Windows.Forms.Button();
            this.btnClearComms = new System.Windows.Forms.Button();
            this.Script = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.trvScript = new System.Windows.Forms.TreeView();
            this.label8 = new System.Windows.Forms.Label();
            this.nudTimes = new System.Windows.Forms.NumericUpDown();
            this.btnCreateGroup = new System.Windows.Forms.Button();
            this.btnAddCommand = new System.Windows.Forms.Button();
            this.btnRemoveCommand = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tabCommands = new System.Windows.Forms.TabControl();
            this.tabM2 = new System.Windows.Forms.TabPage();
            this.lstvCommands = new System.Windows.Forms.ListView();
            this.tabMDC = new System.Windows.Forms.TabPage();
            this.lstvMDC = new System.Windows.Forms.ListView();
            this.tabDM100 = new System.Windows.Forms.TabPage();
            this.listViewDM100Commands = new System.Windows.Forms.ListView();
            this.Execution = new System.Windows.Forms.TabPage();
            this.chkCheckAll = new System.Windows.Forms.CheckBox();
            this.lstExecution = new System.Windows.Forms.CheckedListBox();
            this.chkLoop = new System.Windows.Forms.CheckBox();
            this.chkParallel = new System.Windows.Forms.CheckBox();
            this.btnStartScript = new System.Windows.Forms.Button();
            this.btnStopScript = new System.Windows.Forms.Button();
            this.lvLog = new System.Windows.Forms.ListView();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.colComm = new System.Windows.Forms.ColumnHeader();
            this.colCommand = new System.Windows.Forms.ColumnHeader();
            this.colError = new System.Windows.Forms.ColumnHeader();
            this.btnOpenLog = new System.Windows.Forms.Button();
            this.btnSaveLog = new System.Windows.Forms.Button();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.menuStrip1.SuspendLayout();
            this.tabScriptControl.SuspendLayout();
            this.Communication.SuspendLayout();
            this.Script.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.nudTimes).BeginInit();
            this.tabCommands.SuspendLayout();
            this.tabM2.SuspendLayout();
            this.tabMDC.SuspendLayout();
            this.tabDM100.SuspendLayout();
            this.Execution.SuspendLayout();
            this.SuspendLayout();
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.mnuFile,
                this.mnuScript,
                this.mnuView,
                this.mnuHelp
            });
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(884, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.mnuOpen,
                this.toolStripMenuItem3,
                this.mnuSaveAs,
                this.toolStripMenuItem4,
                this.mnuExit
            });
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(37, 20);
            this.mnuFile.Text = "&File";
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Size = new System.Drawing.Size(152, 22);
            this.mnuOpen.Text = "&Open...";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(149, 6);
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new System.Drawing.Size(152, 22);
            this.mnuSaveAs.Text = "Save &As...";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSave_Click);
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(149, 6);
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(152, 22);
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            this.mnuScript.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.mnuStartScript,
                this.mnuStopScript
            });
            this.mnuScript.Name = "mnuScript";
            this.mnuScript.Size = new System.Drawing.Size(49, 20);
            this.mnuScript.Text = "&Script";
            this.mnuStartScript.Enabled = false;
            this.mnuStartScript.Name = "mnuStartScript";
            this.mnuStartScript.Size = new System.Drawing.Size(152, 22);
            this.mnuStartScript.Text = "&Start";
            this.mnuStartScript.Click += new System.EventHandler(this.mnuStartScript_Click);
            this.mnuStopScript.Enabled = false;
            this.mnuStopScript.Name = "mnuStopScript";
            this.mnuStopScript.Size = new System.Drawing.Size(152, 22);
            this.mnuStopScript.Text = "S&top";
            this.mnuStopScript.Click += new System.EventHandler(this.mnuStopScript_Click);
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.mnuViewDisplay,
                this.mnuViewScript,
                this.mnuViewExecution
            });
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(44, 20);
            this.mnuView.Text = "&View";
            this.mnuViewDisplay.Name = "mnuViewDisplay";
            this.mnuViewDisplay.Size = new System.Drawing.Size(158, 22);
            this.mnuViewDisplay.Text = "&Communication";
            this.mnuViewDisplay.Click += new System.EventHandler(this.mnuViewDisplay_Click);
            this.mnuViewScript.Name = "mnuViewScript";
            this.mnuViewScript.Size = new System.Drawing.Size(158, 22);
            this.mnuViewScript.Text = "&Script";
            this.mnuViewScript.Click += new System.EventHandler(this.mnuViewScript_Click);
            this.mnuViewExecution.Name = "mnuViewExecution";
            this.mnuViewExecution.Size = new System.Drawing.Size(158, 22);
            this.mnuViewExecution.Text = "&Execution";
            this.mnuViewExecution.Click += new System.EventHandler(this.mnuViewExecution_Click);
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.mnuAbout
            });
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(44, 20);
            this.mnuHelp.Text = "&Help";
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(152, 22);
            this.mnuAbout.Text = "&About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            this.tabScriptControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabScriptControl.Controls.Add((System.Windows.Forms.Control) this.Communication);
            this.tabScriptControl.Controls.Add((System.Windows.Forms.Control) this.Script);
            this.tabScriptControl.Controls.Add((System.Windows.Forms.Control) this.Execution);
            this.tabScriptControl.Location = new System.Drawing.Point(12, 27);
            this.tabScriptControl.Name = "tabScriptControl";
            this.tabScriptControl.SelectedIndex = 0;
            this.tabScriptControl.Size = new System.Drawing.Size(860, 572);
            this.tabScriptControl.TabIndex = 1;
            this.tabScriptControl.SelectedIndexChanged += new System.EventHandler(this.tabScriptControl_SelectedIndexChanged);
            this.Communication.Controls.Add((System.Windows.Forms.Control) this.lstCommunications);
            this.Communication.Controls.Add((System.Windows.Forms.Control) this.btnAddComm);
            this.Communication.Controls.Add((System.Windows.Forms.Control) this.btnEdit);
            this.Communication.Controls.Add((System.Windows.Forms.Control) this.btnRemoveComm);
            this.Communication.Controls.Add((System.Windows.Forms.Control) this.btnClearComms);
            this.Communication.Location = new System.Drawing.Point(4, 22);
            this.Communication.Name = "Communication";
            this.Communication.Padding = new System.Windows.Forms.Padding(3);
            this.Communication.Size = new System.Drawing.Size(852, 546);
            this.Communication.TabIndex = 0;
            this.Communication.Text = "Communication";
            this.Communication.UseVisualStyleBackColor = true;
            this.lstCommunications.AllowDrop = true;
            this.lstCommunications.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lstCommunications.FormattingEnabled = true;
            this.lstCommunications.IntegralHeight = false;
            this.lstCommunications.Location = new System.Drawing.Point(6, 6);
            this.lstCommunications.Name = "lstCommunications";
            this.lstCommunications.Size = new System.Drawing.Size(740, 534);
            this.lstCommunications.TabIndex = 0;
            this.lstCommunications.SelectedIndexChanged += new System.EventHandler(this.lstCommunications_SelectedIndexChanged);
            this.lstCommunications.DoubleClick += new System.EventHandler(this.lstCommunications_DoubleClick);
            this.lstCommunications.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstCommunications_KeyDown);
            this.lstCommunications.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstCommunications_DragEnter);
            this.lstCommunications.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstCommunications_DragDrop);
            this.btnAddComm.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAddComm.Location = new System.Drawing.Point(752, 6);
            this.btnAddComm.Name = "btnAddComm";
            this.btnAddComm.Size = new System.Drawing.Size(94, 23);
            this.btnAddComm.TabIndex = 1;
            this.btnAddComm.Text = "Add";
            this.btnAddComm.UseVisualStyleBackColor = true;
            this.btnAddComm.Click += new System.EventHandler(this.btnAddComm_Click);
            this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new System.Drawing.Point(752, 35);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(94, 23);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnRemoveComm.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRemoveComm.Enabled = false;
            this.btnRemoveComm.Location = new System.Drawing.Point(752, 64);
            this.btnRemoveComm.Name = "btnRemoveComm";
            this.btnRemoveComm.Size = new System.Drawing.Size(94, 23);
            this.btnRemoveComm.TabIndex = 3;
            this.btnRemoveComm.Text = "Remove";
            this.btnRemoveComm.UseVisualStyleBackColor = true;
            this.btnRemoveComm.Click += new System.EventHandler(this.btnRemoveComm_Click);
            this.btnClearComms.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClearComms.Enabled = false;
            this.btnClearComms.Location = new System.Drawing.Point(752, 93);
            this.btnClearComms.Name = "btnClearComms";
            this.btnClearComms.Size = new System.Drawing.Size(94, 23);
            this.btnClearComms.TabIndex = 4;
            this.btnClearComms.Text = "Clear";
            this.btnClearComms.UseVisualStyleBackColor = true;
            this.btnClearComms.Click += new System.EventHandler(this.btnClearComms_Click);
            this.Script.Controls.Add((System.Windows.Forms.Control) this.label6);
            this.Script.Controls.Add((System.Windows.Forms.Control) this.trvScript);
            this.Script.Controls.Add((System.Windows.Forms.Control) this.label8);
            this.Script.Controls.Add((System.Windows.Forms.Control) this.nudTimes);
            this.Script.Controls.Add((System.Windows.Forms.Control) this.btnCreateGroup);
            this.Script.Controls.Add((System.Windows.Forms.Control) this.btnAddCommand);
            this.Script.Controls.Add((System.Windows.Forms.Control) this.btnRemoveCommand);
            this.Script.Controls.Add((System.Windows.Forms.Control) this.btnMoveUp);
            this.Script.Controls.Add((System.Windows.Forms.Control) this.btnMoveDown);
            this.Script.Controls.Add((System.Windows.Forms.Control) this.label2);
            this.Script.Controls.Add((System.Windows.Forms.Control) this.tabCommands);
            this.Script.Location = new System.Drawing.Point(4, 22);
            this.Script.Name = "Script";
            this.Script.Padding = new System.Windows.Forms.Padding(3);
            this.Script.Size = new System.Drawing.Size(852, 546);
            this.Script.TabIndex = 1;
            this.Script.Text = "Script";
            this.Script.UseVisualStyleBackColor = true;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Script:";
            this.trvScript.AllowDrop = true;
            this.trvScript.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.trvScript.HideSelection = false;
            this.trvScript.Location = new System.Drawing.Point(6, 22);
            this.trvScript.Name = "trvScript";
            treeNode1.Name = "CScript";
            treeNode1.Tag = 1;
            treeNode1.Text = "CScript (1)";
            this.trvScript.Nodes.AddRange(new System.Windows.Forms.TreeNode[]
            {
                treeNode1
            });
            this.trvScript.Size = new System.Drawing.Size(430, 518);
            this.trvScript.TabIndex = 1;
            this.trvScript.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvScript_AfterSelect);
            this.trvScript.DoubleClick += new System.EventHandler(this.trvScript_DoubleClick);
            this.trvScript.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trvScript_KeyDown);
            this.trvScript.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.trvScript_ItemDrag);
            this.trvScript.DragEnter += new System.Windows.Forms.DragEventHandler(this.trvScript_DragEnter);
            this.trvScript.DragDrop += new System.Windows.Forms.DragEventHandler(this.trvScript_DragDrop);
            this.trvScript.DragOver += new System.Windows.Forms.DragEventHandler(this.trvScript_DragOver);
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(442, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Repeat:";
            this.nudTimes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.nudTimes.Location = new System.Drawing.Point(442, 38);
            this.nudTimes.Maximum = new decimal(new int[4] { 100000, 0, 0, 0 });
            this.nudTimes.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
            this.nudTimes.Name = "nudTimes";
            this.nudTimes.Size = new System.Drawing.Size(100, 20);
            this.nudTimes.TabIndex = 3;
            this.nudTimes.Value = new decimal(new int[4] { 1, 0, 0, 0 });
            this.nudTimes.ValueChanged += new System.EventHandler(this.nudTimes_ValueChanged);
            this.btnCreateGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCreateGroup.Location = new System.Drawing.Point(442, 70);
            this.btnCreateGroup.Name = "btnCreateGroup";
            this.btnCreateGroup.Size = new System.Drawing.Size(100, 23);
            this.btnCreateGroup.TabIndex = 4;
            this.btnCreateGroup.Text = "Create Group";
            this.btnCreateGroup.UseVisualStyleBackColor = true;
            this.btnCreateGroup.Click += new System.EventHandler(this.btnCreateGroup_Click);
            this.btnAddCommand.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAddCommand.Location = new System.Drawing.Point(442, 99);
            this.btnAddCommand.Name = "btnAddCommand";
            this.btnAddCommand.Size = new System.Drawing.Size(100, 23);
            this.btnAddCommand.TabIndex = 5;
            this.btnAddCommand.Text = "Add Command";
            this.btnAddCommand.UseVisualStyleBackColor = true;
            this.btnAddCommand.Click += new System.EventHandler(this.btnAddCommand_Click);
            this.btnRemoveCommand.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRemoveCommand.Location = new System.Drawing.Point(442, 128);
            this.btnRemoveCommand.Name = "btnRemoveCommand";
            this.btnRemoveCommand.Size = new System.Drawing.Size(100, 23);
            this.btnRemoveCommand.TabIndex = 6;
            this.btnRemoveCommand.Text = "Remove";
            this.btnRemoveCommand.UseVisualStyleBackColor = true;
            this.btnRemoveCommand.Click += new System.EventHandler(this.btnRemoveCommand_Click);
            this.btnMoveUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnMoveUp.Location = new System.Drawing.Point(442, 157);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(100, 23);
            this.btnMoveUp.TabIndex = 7;
            this.btnMoveUp.Text = "Move Up";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            this.btnMoveDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnMoveDown.Location = new System.Drawing.Point(442, 186);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(100, 23);
            this.btnMoveDown.TabIndex = 8;
            this.btnMoveDown.Text = "Move Down";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(548, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Commands:";
            this.tabCommands.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.tabCommands.Controls.Add((System.Windows.Forms.Control) this.tabM2);
            this.tabCommands.Controls.Add((System.Windows.Forms.Control) this.tabMDC);
            this.tabCommands.Controls.Add((System.Windows.Forms.Control) this.tabDM100);
            this.tabCommands.Location = new System.Drawing.Point(548, 22);
            this.tabCommands.Name = "tabCommands";
            this.tabCommands.SelectedIndex = 0;
            this.tabCommands.Size = new System.Drawing.Size(298, 518);
            this.tabCommands.TabIndex = 10;
            this.tabCommands.SelectedIndexChanged += new System.EventHandler(this.tabCommands_SelectedIndexChanged);
            this.tabM2.Controls.Add((System.Windows.Forms.Control) this.lstvCommands);
            this.tabM2.Location = new System.Drawing.Point(4, 22);
            this.tabM2.Name = "tabM2";
            this.tabM2.Size = new System.Drawing.Size(290, 492);
            this.tabM2.TabIndex = 0;
            this.tabM2.Text = "M2";
            this.tabM2.UseVisualStyleBackColor = true;
            this.lstvCommands.Columns.Add("Command", 250);
            this.lstvCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvCommands.FullRowSelect = true;
            this.lstvCommands.Groups.AddRange(new System.Windows.Forms.ListViewGroup[]
            {
                listViewGroup1,
                listViewGroup2
            });
            this.lstvCommands.Items.AddRange(new System.Windows.Forms.ListViewItem[]
            {
                new System.Windows.Forms.ListViewItem("Blank Display", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Reset Display", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Set Time", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Authentication", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Close Authentication", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Delete File", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Get File", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Rename File", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Send RTD", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Send File", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Set Dimming", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Run Schedule", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Stop Schedule", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Select Frame", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Insert Message to Playlist", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Remove Message from Playlist", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Move Playlist Entry", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Set Display Mode", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Get Running Message", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Get Status", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Set Baud Rate", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Get Enabled Broadcast...", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Enable Broadcast Address", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Disable Broadcast Address", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Device Bootload", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Discovery", listViewGroup1),
                new System.Windows.Forms.ListViewItem("Delay", listViewGroup2),
                new System.Windows.Forms.ListViewItem("Ping", listViewGroup2)
            });
            this.lstvCommands.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstvCommands.HideSelection = false;
            this.lstvCommands.Location = new System.Drawing.Point(0, 0);
            this.lstvCommands.MultiSelect = false;
            this.lstvCommands.Name = "lstvCommands";
            this.lstvCommands.ShowGroups = true;
            this.lstvCommands.Size = new System.Drawing.Size(290, 492);
            this.lstvCommands.TabIndex = 0;
            this.lstvCommands.UseCompatibleStateImageBehavior = false;
            this.lstvCommands.View = System.Windows.Forms.View.Details;
            this.lstvCommands.DoubleClick += new System.EventHandler(this.lstvCommands_DoubleClick);
            this.lstvCommands.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstvCommands_MouseClick);
            this.tabMDC.Controls.Add((System.Windows.Forms.Control) this.lstvMDC);
            this.tabMDC.Location = new System.Drawing.Point(4, 22);
            this.tabMDC.Name = "tabMDC";
            this.tabMDC.Size = new System.Drawing.Size(290, 492);
            this.tabMDC.TabIndex = 1;
            this.tabMDC.Text = "MDC";
            this.tabMDC.UseVisualStyleBackColor = true;
            this.lstvMDC.Columns.Add("Command", 250);
            this.lstvMDC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvMDC.FullRowSelect = true;
            this.lstvMDC.Groups.AddRange(new System.Windows.Forms.ListViewGroup[]
            {
                listViewGroup3,
                listViewGroup4
            });
            this.lstvMDC.Items.AddRange(new System.Windows.Forms.ListViewItem[]
            {
                new System.Windows.Forms.ListViewItem("Add To Schedule", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Blank Display", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Erase Firmware", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Get Graphic", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Get Graphic List", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Get Message", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Get Message List", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Get Status", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Remove Graphic", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Remove Message", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Reset Display", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Run Message", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Run Schedule", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Send Graphic", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Send Message", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Send RTD", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Send Schedule", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Set Configuration", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Set Counter", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Set Default Message", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Set Dimming", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Set Line Frequency Mode", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Set Serial Number", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Set Software Address", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Set Temperature Offset", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Set Time", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Start Counter", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Stop Counter", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Stop Message", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Stop Schedule", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Test Pattern", listViewGroup3),
                new System.Windows.Forms.ListViewItem("Delay", listViewGroup4),
                new System.Windows.Forms.ListViewItem("Ping", listViewGroup4)
            });
            this.lstvMDC.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstvMDC.HideSelection = false;
            this.lstvMDC.Location = new System.Drawing.Point(0, 0);
            this.lstvMDC.MultiSelect = false;
            this.lstvMDC.Name = "lstvMDC";
            this.lstvMDC.ShowGroups = true;
            this.lstvMDC.Size = new System.Drawing.Size(290, 492);
            this.lstvMDC.TabIndex = 0;
            this.lstvMDC.UseCompatibleStateImageBehavior = false;
            this.lstvMDC.View = System.Windows.Forms.View.Details;
            this.lstvMDC.DoubleClick += new System.EventHandler(this.lstvMDC_DoubleClick);
            this.lstvMDC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstvMDC_KeyDown);
            this.lstvMDC.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstvMDC_MouseClick);
            this.tabDM100.Controls.Add((System.Windows.Forms.Control) this.listViewDM100Commands);
            this.tabDM100.Location = new System.Drawing.Point(4, 22);
            this.tabDM100.Name = "tabDM100";
            this.tabDM100.Size = new System.Drawing.Size(290, 492);
            this.tabDM100.TabIndex = 2;
            this.tabDM100.Text = "DM100";
            this.tabDM100.UseVisualStyleBackColor = true;
            this.listViewDM100Commands.Columns.Add("Command", 250);
            this.listViewDM100Commands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewDM100Commands.FullRowSelect = true;
            this.listViewDM100Commands.Groups.AddRange(new System.Windows.Forms.ListViewGroup[]
            {
                listViewGroup5,
                listViewGroup6
            });
            this.listViewDM100Commands.Items.AddRange(new System.Windows.Forms.ListViewItem[]
            {
                new System.Windows.Forms.ListViewItem("Get Status", listViewGroup5),
                new System.Windows.Forms.ListViewItem("Blank Sign", listViewGroup5),
                new System.Windows.Forms.ListViewItem("Set Intensity", listViewGroup5),
                new System.Windows.Forms.ListViewItem("Set Product Price", listViewGroup5),
                new System.Windows.Forms.ListViewItem("Get Product Price", listViewGroup5),
                new System.Windows.Forms.ListViewItem("Set Product Description", listViewGroup5),
                new System.Windows.Forms.ListViewItem("Get Product Description", listViewGroup5),
                new System.Windows.Forms.ListViewItem("Set Product Mapping", listViewGroup5),
                new System.Windows.Forms.ListViewItem("Get Product Mapping", listViewGroup5),
                new System.Windows.Forms.ListViewItem("Delay", listViewGroup6)
            });
            this.listViewDM100Commands.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewDM100Commands.HideSelection = false;
            this.listViewDM100Commands.Location = new System.Drawing.Point(0, 0);
            this.listViewDM100Commands.MultiSelect = false;
            this.listViewDM100Commands.Name = "listViewDM100Commands";
            this.listViewDM100Commands.ShowGroups = true;
            this.listViewDM100Commands.Size = new System.Drawing.Size(290, 492);
            this.listViewDM100Commands.TabIndex = 0;
            this.listViewDM100Commands.UseCompatibleStateImageBehavior = false;
            this.listViewDM100Commands.View = System.Windows.Forms.View.Details;
            this.listViewDM100Commands.DoubleClick += new System.EventHandler(this.listViewDM100Commands_DoubleClick);
            this.Execution.Controls.Add((System.Windows.Forms.Control) this.chkCheckAll);
            this.Execution.Controls.Add((System.Windows.Forms.Control) this.lstExecution);
            this.Execution.Controls.Add((System.Windows.Forms.Control) this.chkLoop);
            this.Execution.Controls.Add((System.Windows.Forms.Control) this.chkParallel);
            this.Execution.Controls.Add((System.Windows.Forms.Control) this.btnStartScript);
            this.Execution.Controls.Add((System.Windows.Forms.Control) this.btnStopScript);
            this.Execution.Controls.Add((System.Windows.Forms.Control) this.lvLog);
            this.Execution.Controls.Add((System.Windows.Forms.Control) this.btnOpenLog);
            this.Execution.Controls.Add((System.Windows.Forms.Control) this.btnSaveLog);
            this.Execution.Controls.Add((System.Windows.Forms.Control) this.btnClearLog);
            this.Execution.Location = new System.Drawing.Point(4, 22);
            this.Execution.Name = "Execution";
            this.Execution.Padding = new System.Windows.Forms.Padding(3);
            this.Execution.Size = new System.Drawing.Size(852, 546);
            this.Execution.TabIndex = 2;
            this.Execution.Text = "Execution";
            this.Execution.UseVisualStyleBackColor = true;
            this.chkCheckAll.AutoSize = true;
            this.chkCheckAll.Location = new System.Drawing.Point(6, 6);
            this.chkCheckAll.Name = "chkCheckAll";
            this.chkCheckAll.Size = new System.Drawing.Size(71, 17);
            this.chkCheckAll.TabIndex = 0;
            this.chkCheckAll.Text = "Check all";
            this.chkCheckAll.UseVisualStyleBackColor = true;
            this.chkCheckAll.CheckedChanged += new System.EventHandler(this.chkCheckAll_CheckedChanged);
            this.lstExecution.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lstExecution.CheckOnClick = true;
            this.lstExecution.FormattingEnabled = true;
            this.lstExecution.IntegralHeight = false;
            this.lstExecution.Location = new System.Drawing.Point(6, 29);
            this.lstExecution.Name = "lstExecution";
            this.lstExecution.Size = new System.Drawing.Size(200, 450);
            this.lstExecution.TabIndex = 1;
            this.lstExecution.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstExecution_MouseClick);
            this.lstExecution.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstExecution_ItemCheck);
            this.chkLoop.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkLoop.AutoSize = true;
            this.chkLoop.Location = new System.Drawing.Point(6, 488);
            this.chkLoop.Name = "chkLoop";
            this.chkLoop.Size = new System.Drawing.Size(50, 17);
            this.chkLoop.TabIndex = 2;
            this.chkLoop.Text = "Loop";
            this.chkLoop.UseVisualStyleBackColor = true;
            this.chkParallel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkParallel.AutoSize = true;
            this.chkParallel.Location = new System.Drawing.Point(106, 488);
            this.chkParallel.Name = "chkParallel";
            this.chkParallel.Size = new System.Drawing.Size(60, 17);
            this.chkParallel.TabIndex = 3;
            this.chkParallel.Text = "Parallel";
            this.chkParallel.UseVisualStyleBackColor = true;
            this.btnStartScript.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnStartScript.Location = new System.Drawing.Point(6, 514);
            this.btnStartScript.Name = "btnStartScript";
            this.btnStartScript.Size = new System.Drawing.Size(94, 23);
            this.btnStartScript.TabIndex = 4;
            this.btnStartScript.Text = "Start";
            this.btnStartScript.UseVisualStyleBackColor = true;
            this.btnStartScript.Click += new System.EventHandler(this.btnStartScript_Click);
            this.btnStopScript.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnStopScript.Enabled = false;
            this.btnStopScript.Location = new System.Drawing.Point(106, 514);
            this.btnStopScript.Name = "btnStopScript";
            this.btnStopScript.Size = new System.Drawing.Size(94, 23);
            this.btnStopScript.TabIndex = 5;
            this.btnStopScript.Text = "Stop";
            this.btnStopScript.UseVisualStyleBackColor = true;
            this.btnStopScript.Click += new System.EventHandler(this.btnStopScript_Click);
            this.lvLog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lvLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
            {
                this.colTime,
                this.colComm,
                this.colCommand,
                this.colError
            });
            this.lvLog.FullRowSelect = true;
            this.lvLog.Location = new System.Drawing.Point(212, 6);
            this.lvLog.Name = "lvLog";
            this.lvLog.Size = new System.Drawing.Size(634, 502);
            this.lvLog.TabIndex = 6;
            this.lvLog.UseCompatibleStateImageBehavior = false;
            this.lvLog.View = System.Windows.Forms.View.Details;
            this.lvLog.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvLog_MouseMove);
            this.colTime.Text = "Time";
            this.colTime.Width = 140;
            this.colComm.Text = "Comm";
            this.colComm.Width = 100;
            this.colCommand.Text = "Command";
            this.colCommand.Width = 150;
            this.colError.Text = "Error";
            this.colError.Width = 230;
            this.btnOpenLog.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOpenLog.Location = new System.Drawing.Point(609, 514);
            this.btnOpenLog.Name = "btnOpenLog";
            this.btnOpenLog.Size = new System.Drawing.Size(75, 23);
            this.btnOpenLog.TabIndex = 7;
            this.btnOpenLog.Text = "Open Log";
            this.btnOpenLog.UseVisualStyleBackColor = true;
            this.btnOpenLog.Click += new System.EventHandler(this.btnOpenLog_Click);
            this.btnSaveLog.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSaveLog.Location = new System.Drawing.Point(690, 514);
            this.btnSaveLog.Name = "btnSaveLog";
            this.btnSaveLog.Size = new System.Drawing.Size(75, 23);
            this.btnSaveLog.TabIndex = 8;
            this.btnSaveLog.Text = "Save Log";
            this.btnSaveLog.UseVisualStyleBackColor = true;
            this.btnSaveLog.Click += new System.EventHandler(this.btnSaveLog_Click);
            this.btnClearLog.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClearLog.Location = new System.Drawing.Point(771, 514);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Size = new System.Drawing.Size(75, 23);
            this.btnClearLog.TabIndex = 9;
            this.btnClearLog.Text = "Clear Log";
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            this.trayIcon.Text = "Automated Script Utility";
            this.trayIcon.Visible = false;
            this.AcceptButton = (System.Windows.Forms.IButtonControl) this.btnAddComm;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 611);
            this.Controls.Add((System.Windows.Forms.Control) this.tabScriptControl);
            this.Controls.Add((System.Windows.Forms.Control) this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(760, 520);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Automated Script Utility";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabScriptControl.ResumeLayout(false);
            this.Communication.ResumeLayout(false);
            this.Script.ResumeLayout(false);
            this.Script.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) this.nudTimes).EndInit();
            this.tabCommands.ResumeLayout(false);
            this.tabM2.ResumeLayout(false);
            this.tabMDC.ResumeLayout(false);
            this.tabDM100.ResumeLayout(false);
            this.Execution.ResumeLayout(false);
            this.Execution.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
