/*
 * Runs the script editor's user events and executes the script against the communications checked
 * for execution. The script tree has a root named "CScript" whose children are commands or "Loop"
 * nodes. BuildList reads that tree into a MainList of SubLists, and ListToCommands flattens it
 * into one list with every repeat written out. Start disables editing and hands the parallel and
 * loop flags to the background worker. DoWork either runs every checked communication in turn
 * (ExecuteSequential) or gives each one its own thread (StartParallelThreads and ExecuteParallel).
 * Stop sets the shared cancellationPending flag, which every run loop checks between commands, and
 * RunWorkerCompleted re-enables the controls.
 */
namespace AutomatedScriptUtility
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Threading;
    using AutomatedScriptUtility.Other_Forms;

    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stop only requests cancellation; the command that is running finishes, and the loops
        /// stop at their next check. In sequential mode it acts only while the worker is busy. In
        /// parallel mode it sets only the flag, which ExecuteParallel and the DoWork loop both
        /// test. Disabling both stop controls prevents a second request, and EnableControls turns
        /// start back on once the worker completes.
        /// </summary>
        private void mnuStopScript_Click(object sender, EventArgs e)
        {
            if (chkParallel.Checked == false)
            {
                if (worker.IsBusy == true)
                {
                    // CancelAsync raises worker.CancellationPending, and the field covers the
                    // loops that only test cancellationPending.
                    worker.CancelAsync();
                    cancellationPending = true;
                    Log log = new Log("Script Cancelling...", "Script", Color.LightSkyBlue);
                    AddLog(log);
                    btnStopScript.Enabled = false;
                    mnuStopScript.Enabled = false;
                }
            }
            else if(chkParallel.Checked == true)
            {
                cancellationPending = true;
                Log log = new Log("Script Cancelling...", "Script", Color.LightSkyBlue);
                AddLog(log);
                btnStopScript.Enabled = false;
                mnuStopScript.Enabled = false;
            }
        }

        /// <summary>
        /// The title shows the assembly version and the process bitness; IntPtr.Size is 8 in a
        /// 64-bit process and 4 in a 32-bit one.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            this.tabScriptControl.SelectedIndex = 0;
            var version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            var is64bit = IntPtr.Size == 8;
            this.Text = string.Format("Automated Script Utility v{0} - {1}", version, (is64bit) ? "x64" : "x86");
        }

        /// <summary>
        /// Moves the selected node one place up among its siblings, but only when its parent is the
        /// root or a Loop. The root itself and a first child are left where they are. For example,
        /// a node at index 2 under the root is removed and reinserted at index 1. It is then
        /// reselected, because removing it changes the tree's selection.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if(trvScript.SelectedNode != null)
            {
                if (trvScript.SelectedNode.Name != "CScript")
                {
                    TreeNode select = trvScript.SelectedNode;
                    int index = select.Index;
                    TreeNode root = trvScript.SelectedNode.Parent;

                    // Loop nodes sit only directly under the root (DragTreeNode enforces this), so
                    // these two parents cover every movable node.
                    if(select.Parent.Name == "CScript")
                    {
                        if (index != 0)
                        {
                            // Scrolling the root into view makes it the first visible node, so
                            // TopNode refers to the root at the reinsertion that follows.
                            trvScript.SelectedNode.Remove();
                            //insert to top node
                            root.EnsureVisible();
                            trvScript.TopNode.Nodes.Insert(index - 1, select);
                            trvScript.SelectedNode = select;
                        }
                    }
                    else if (select.Parent.Name == "Loop")
                    {
                        if(index != 0)
                        {
                            trvScript.SelectedNode.Remove();
                            root.Nodes.Insert(index - 1, select);
                            trvScript.SelectedNode = select;
                        }
                       
                    }
                }
            }   
        }

        /// <summary>
        /// Mirror of btnMoveUp_Click; the last child (index Count - 1) stays put. For example, with
        /// children A, B, C, moving A (index 0) removes it to leave B, C, then inserts it at index
        /// 1 to give B, A, C.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (trvScript.SelectedNode != null)
            {
                if (trvScript.SelectedNode.Name != "CScript")
                {
                    TreeNode select = trvScript.SelectedNode;
                    int index = select.Index;
                    TreeNode root = trvScript.SelectedNode.Parent;

                    if (select.Parent.Name == "CScript")
                    {
                        if (index != select.Parent.Nodes.Count - 1)
                        {
                            trvScript.SelectedNode.Remove();
                            root.EnsureVisible();
                            trvScript.TopNode.Nodes.Insert(index + 1, select);
                            trvScript.SelectedNode = select;
                        }
                    }
                    else if (select.Parent.Name == "Loop" )
                    {
                        if(index != select.Parent.Nodes.Count - 1)
                        {
                            trvScript.SelectedNode.Remove();
                            root.Nodes.Insert(index + 1, select);
                            trvScript.SelectedNode = select;
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Both buttons forward to their menu items, so the start and stop logic lives in one
        /// handler each.
        /// </summary>
        private void btnStartScript_Click(object sender, EventArgs e)
        {
            mnuStartScript.PerformClick();
        }

        private void btnStopScript_Click(object sender, EventArgs e)
        {
            mnuStopScript.PerformClick();
        }

        //Drag and drop working with the Treeview and Listview
        private void trvScript_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The dragged TreeNode itself is the drag data, which trvScript_DragDrop recognises by
            // its type name.
            DoDragDrop(e.Item, DragDropEffects.Copy);
        }
            
        private void trvScript_DragEnter(object sender, DragEventArgs e)
        {
            // Copy is always offered so that both dropped files and dragged nodes are accepted; a
            // node move is carried out by inserting a clone and removing the original.
            e.Effect = DragDropEffects.Copy;
        }

        private void trvScript_DragDrop(object sender, DragEventArgs e)
        {
            //Used for dropping a file onto the script form
            if(e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                DragScriptFile(e);
            }
            //Used for rearranging the Script tree
            else if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode"))
            {
                DragTreeNode(sender, e);
            }
        }

        /// <summary>
        /// More than one file is refused with a message, exactly one file is opened as a script,
        /// and an empty list does nothing.
        /// </summary>
        private void DragScriptFile(DragEventArgs e)
        {
            string[] filenames = (string[]) e.Data.GetData(DataFormats.FileDrop);
            if (filenames.Length > 1)
            {
                MessageBox.Show("Only one file can be dropped at a given time.");
                return;
            }
            if (filenames.Length == 1)
            {
                OpenScript(filenames[0]);
            }

        }

        /// <summary>
        /// Drops the dragged node as the first child of the node under the pointer. The root cannot
        /// be dragged, and a drop on empty space is ignored. A Loop may only go onto the root,
        /// which keeps loops one level deep. A command may go onto the root or onto a Loop, and
        /// dropping anything onto a command does nothing. The clone is inserted before the original
        /// is removed.
        /// </summary>
        private void DragTreeNode(object sender, DragEventArgs e)
        {
            //Used for rearranging the Script tree on the form
            TreeNode treeNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
            // DragEventArgs gives screen coordinates, so they are converted to client coordinates
            // before the hit test.
            Point point = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode node = ((TreeView)sender).GetNodeAt(point);

            if (treeNode.Name == "CScript" || node == null)
            {
                return;
            }

            if (treeNode.Name == "Loop")
            {
                if(node.Name == "CScript")
                {
                    node.Nodes.Insert(0, (TreeNode)treeNode.Clone());
                    node.Expand();
                    treeNode.Remove();
                }
            }
            else
            {
                if((node.Name == "CScript") || (node.Name == "Loop"))
                {
                    node.Nodes.Insert(0, (TreeNode)treeNode.Clone());
                    node.Expand();
                    treeNode.Remove();
                }
            }
        }

        /// <summary>
        /// Auto-scrolls while a node is dragged, using ydif, the distance from the pointer to the
        /// bottom edge. For example, with Height 200: at y = 150, ydif is 50, which is below 100,
        /// so the next visible node is scrolled into view. At y = 30, ydif is 170, which is above
        /// 100, so the previous one is. Exactly at the middle neither branch runs.
        /// </summary>
        private void trvScript_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode"))
            {
                TreeView tr = sender as TreeView;
                Point p = tr.PointToClient(new Point(e.X, e.Y));
                int ydif = tr.Height - p.Y;
                if ((ydif < tr.Height / 2) && (ydif > 0))
                {
                    TreeNode tn = tr.GetNodeAt(p.X, p.Y);
                    if (tn != null && tn.NextVisibleNode != null)
                        tn.NextVisibleNode.EnsureVisible();
                }
                if ((ydif > tr.Height / 2) && (ydif < tr.Height))
                {
                    TreeNode tn = tr.GetNodeAt(p.X, p.Y);
                    if (tn != null && tn.PrevVisibleNode != null)
                        tn.PrevVisibleNode.EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Runs on its own thread with its own connection: it connects once, runs the whole command
        /// list, then disconnects. A direct connection parses Param1 as Int16 and Param2 as Int32.
        /// Otherwise Param1 is the host and Param2 is parsed as Int16, with a fixed timeout of
        /// 2000. A value that does not parse throws before any command runs.
        /// </summary>
        private void ExecuteParallel(Comm comm, List<Command> commands)
        {
            V15NetLib.V15NetworkClass nc = new V15NetLib.V15NetworkClass();
            V15NetLib.V15NetError error;

            if (comm.CommunicationConnection == Comm.ConnectionType.Direct)
            {
                nc.ConfigureDirect(Int16.Parse(comm.Param1), Int32.Parse(comm.Param2));
            }
            else
            {
                nc.ConfigureRemote(comm.Param1.ToString(), Int16.Parse(comm.Param2), 2000);
            }

            // Connect is tried once here, and its result is passed to every Execute call.
            error = nc.Connect();
            foreach (Command c in commands)
            {
                // Either the form's flag or the worker's cancellation ends this thread's run
                // before the next command.
                if (cancellationPending == true)
                {
                    break;
                }
                if (!worker.CancellationPending)
                {
                    // The lock serialises these field updates across the parallel threads.
                    lock (this)
                    {
                        c.CommName = comm.CommunicationName;
                        c.ComPortName = (comm.CommunicationConnection == Comm.ConnectionType.Direct) ? comm.Param1 : null;
                    }
                    // An exception from a command is logged in pink and ends this communication's
                    // remaining commands. The other threads carry on, and Disconnect still runs
                    // because break only leaves the loop.
                    try
                    {
                        c.Execute(nc, error);
                    }
                    catch (Exception ex)
                    {
                        AddLog(new Log(ex.Message, "Script", Color.LightPink));
                        break;
                    }
                }
            }
            nc.Disconnect();
        }

        /// <summary>
        /// Runs one iteration of a parallel run. The script is flattened once, and then each
        /// checked communication gets a copy of its Comm and a list built by Clone over every
        /// command. Because c and commands are declared inside the loop body, each thread's
        /// delegate captures its own pair. All threads are joined before the iteration is logged,
        /// so the next pass of the DoWork loop never overlaps this one.
        /// </summary>
        private void StartParallelThreads(bool loop, int loopCount)
        {
            List<Thread> threadList = new List<Thread>();

            //Our hierarchy:
            //MainList - contains SubLists
            //SubList - contains Commands
            MainList mainList = this.BuildList();
            List<Command> cmdList = this.ListToCommands(mainList);

            int threadCount = 0;
            Thread thread;

            //For each communication, create a thread for that communication
            foreach (Comm comm in commList)
            {
                //Is this communication checked for execution?
                if (lstExecution.CheckedItems.Contains(comm.CommunicationName))
                {
                    //Create a new comm using the comm object
                    Comm c = new Comm(comm.CommunicationName, comm.CommunicationConnection, comm.Param1, comm.Param2, comm.TimeOut, comm.MaxRetries);
                    List<Command> commands = cmdList.ConvertAll(command => command.Clone());

                    thread = new Thread(delegate() {
                        this.ExecuteParallel(c, commands);
                    }
                    );
                    // Threads are numbered from 0 in the order they are created, which follows
                    // commList.
                    thread.Name = "thread " + threadCount.ToString();
                    thread.SetApartmentState(ApartmentState.STA);
                    threadList.Add(thread);
                    threadCount++;
                }
            }

            foreach (Thread t in threadList)
            {
                t.Start();
                // The threads are started 60 ms apart rather than all at once.
                System.Threading.Thread.Sleep(60);
            }

            foreach (Thread t in threadList)
            {
                t.Join();
            }
            if (loop == true)
            {
                Log log = new Log("Loop Iteration Complete - " + loopCount.ToString(), "Script", Color.LightSteelBlue);
                AddLog(log);
            }
            threadList.Clear();
        }

        //A parallel utility function that breaks up the hierarchy of the MainList and
        //the SubLists within it to a simple list which we can assign to different threads.
        //Since we are operating in parallel, we don't want commands being executed based
        //on their groupings (i.e. MainList, SubList), so we make it flat.
        private List<Command> ListToCommands(MainList list)
        {
            // Example: a MainList with LoopCount 2 holding SubList [A] with count 1 and SubList
            // [B, C] with count 3 gives A B C B C B C A B C B C B C, which is 14 entries. The same
            // Command object appears once per repeat. A loop count of zero or less adds nothing,
            // so the result can be empty.
            List<Command> cmds = new List<Command>();
            for (int n = 0; n < list.LoopCount; n++)
            {
                foreach (SubList sl in list)
                {
                    for (int i = 0; i < sl.LoopCount; i++)
                    {
                        foreach (Command c in sl)
                        {
                            cmds.Add(c);
                        }
                    }
                }
            }
            return cmds;
        }

        /// <summary>
        /// This must run before the first RunWorkerAsync. WorkerSupportsCancellation is required
        /// because BackgroundWorker.CancelAsync throws InvalidOperationException without it.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        /// <summary>
        /// Needs at least one checked communication. It clears cancellationPending left over from
        /// an earlier stop and disables editing so that the tree and the communication list stay
        /// fixed during the run. Start is disabled here and re-enabled only in EnableControls,
        /// which keeps RunWorkerAsync from being called while the worker is busy. The checkbox
        /// states are passed as a bool array of the form [parallel, loop].
        /// </summary>
        private void mnuStartScript_Click(object sender, EventArgs e)
        {
            if (lstExecution.CheckedItems.Count == 0)
            {
                MessageBox.Show("Please check at least one communication on which to execute the script.");
                return;
            }
            cancellationPending = false;
            this.mnuSaveAs.Enabled = false;
            this.mnuOpen.Enabled = false;
            this.mnuStartScript.Enabled = false;
            this.btnStartScript.Enabled = false;
            this.mnuStopScript.Enabled = true;
            this.btnStopScript.Enabled = true;
            this.btnAddCommand.Enabled = false;
            this.btnRemoveCommand.Enabled = false;
            this.btnCreateGroup.Enabled = false;
            this.btnAddComm.Enabled = false;
            this.btnRemoveComm.Enabled = false;
            this.btnClearComms.Enabled = false;
            this.chkLoop.Enabled = false;
            this.chkParallel.Enabled = false;
            this.trvScript.Enabled = false;
            this.lstCommunications.Enabled = false;
            worker.RunWorkerAsync(new bool[] { chkParallel.Checked, chkLoop.Checked });
        }

        /// <summary>
        /// loopCount numbers the iterations from 1. The do-while always runs at least once and
        /// repeats only when looping is on and neither cancellation flag is set. The sequential
        /// path rebuilds and flattens the tree on every iteration.
        /// </summary>
        private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            bool parallel = ((bool[])e.Argument)[0];
            bool loop = ((bool[])e.Argument)[1];
            int loopCount = 0;
            do
            {
                loopCount++;
                if (parallel)
                {
                    StartParallelThreads(loop, loopCount);
                }
                else
                {
                    ExecuteSequential(this.ListToCommands(this.BuildList()));
                    if (loop == true)
                    {
                        Log log = new Log("Loop Iteration Complete - " + loopCount.ToString(), "Script", Color.LightSteelBlue);
                        AddLog(log);
                    }
                }
            } while (loop && !cancellationPending && !worker.CancellationPending);
        }

        /// <summary>
        /// This handler runs on the UI thread. An exception thrown out of DoWork arrives in e.Error
        /// and is logged in pink, and the controls are re-enabled whether or not the run failed.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                AddLog(new Log(e.Error.Message, "Script", Color.LightPink));
            }
            EnableControls();
        }

        /// <summary>
        /// Visits the communications in commList order, skipping unchecked ones. Each gets a fresh
        /// connection that runs the whole command list and is then disconnected. Commands run one
        /// after another on the worker thread. An exception from Execute is not caught here, so it
        /// ends the whole run and reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void ExecuteSequential(List<Command> commands)
        {
            foreach (Comm comm in commList)
            {
                if (cancellationPending || worker.CancellationPending)
                {
                    break;
                }
                if (!lstExecution.CheckedItems.Contains(comm.CommunicationName))
                {
                    continue;
                }
                V15NetLib.V15NetworkClass nc = new V15NetLib.V15NetworkClass();
                if (comm.CommunicationConnection == Comm.ConnectionType.Direct)
                {
                    nc.ConfigureDirect(Int16.Parse(comm.Param1), Int32.Parse(comm.Param2));
                }
                else
                {
                    // The remote form takes Param1 as the host, Param2 parsed as Int16, and the
                    // communication's own timeout.
                    nc.ConfigureRemote(comm.Param1, Int16.Parse(comm.Param2), comm.TimeOut);
                }
                V15NetLib.V15NetError error = nc.Connect();
                // A failed connect is retried up to MaxRetries more times. For example, with
                // MaxRetries 3 there are at most 4 Connect calls. The last error, success or not,
                // is handed to each command.
                for (int retry = 0; error != V15NetLib.V15NetError.NO_ERROR && retry < comm.MaxRetries; retry++)
                {
                    error = nc.Connect();
                }
                foreach (Command c in commands)
                {
                    if (cancellationPending || worker.CancellationPending)
                    {
                        break;
                    }
                    // The same Command objects are reused for every communication and iteration,
                    // so an override address is applied only for this Execute and the saved
                    // address is put back afterwards.
                    byte address = c.DisplayAddress;
                    c.CommName = comm.CommunicationName;
                    c.ComPortName = (comm.CommunicationConnection == Comm.ConnectionType.Direct) ? comm.Param1 : null;
                    if (comm.UseOverride)
                    {
                        c.DisplayAddress = (byte)comm.AddressOverride;
                    }
                    c.Execute(nc, error);
                    c.DisplayAddress = address;
                }
                nc.Disconnect();
            }
        }

        //Turns the script tree into the MainList: each Loop node becomes a SubList with its repeat count,
        //each command directly under CScript a SubList of its own that runs once.
        private MainList BuildList()
        {
            TreeNode script = trvScript.Nodes[0];
            // The root's Tag holds the script's repeat count as text. It is parsed as a decimal
            // and truncated by the cast, so "3" gives 3 and "2.7" gives 2. A Loop node's Tag is
            // read the same way.
            MainList mainList = new MainList((int)decimal.Parse(script.Tag.ToString()));
            foreach (TreeNode node in script.Nodes)
            {
                SubList subList = new SubList(node.Name == "Loop" ? (int)decimal.Parse(node.Tag.ToString()) : 1);
                // A Loop contributes its children, and any other node contributes itself as a
                // one-item sequence.
                foreach (TreeNode commandNode in (node.Name == "Loop" ? node.Nodes.Cast<TreeNode>() : new TreeNode[] { node }))
                {
                    Command c = (Command)commandNode.Tag;
                    // BuildList runs on every start and every sequential iteration. Removing the
                    // handler before adding it leaves each command with a single AddLog
                    // subscription, so each log entry is written once.
                    c.OnLog -= new Command.LogHandler(AddLog);
                    c.OnLog += new Command.LogHandler(AddLog);
                    subList.Add(c);
                }
                mainList.Add(subList);
            }
            return mainList;
        }

        /// <summary>
        /// Reverses the disabling done in mnuStartScript_Click and turns stop off. Selecting the
        /// root afterwards gives Add Command a valid target again.
        /// </summary>
        private void EnableControls()
        {
            //Enable the controls back
            this.mnuSaveAs.Enabled = true;
            this.mnuOpen.Enabled = true;
            this.mnuStartScript.Enabled = true;
            this.btnStartScript.Enabled = true;
            this.mnuStopScript.Enabled = false;
            this.btnStopScript.Enabled = false;
            this.btnAddCommand.Enabled = true;
            this.btnRemoveCommand.Enabled = true;
            this.btnCreateGroup.Enabled = true;
            this.btnAddComm.Enabled = true;
            this.btnRemoveComm.Enabled = true;
            this.btnClearComms.Enabled = true;
            this.chkLoop.Enabled = true;
            this.chkParallel.Enabled = true;
            this.trvScript.Enabled = true;
            this.trvScript.SelectedNode = this.trvScript.Nodes[0];
            this.lstCommunications.Enabled = true;
        }

        /// <summary>
        /// SetItemChecked raises ItemCheck for every item, and lstExecution_ItemCheck then clears
        /// the list's selection.
        /// </summary>
        private void chkCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            if (lstExecution.Items.Count > 0)
            {
                if (chkCheckAll.Checked == true)
                {
                    for (int i = 0; i < lstExecution.Items.Count; i++)
                    {
                        lstExecution.SetItemChecked(i, true);
                    }
                }
                else
                {
                    for (int i = 0; i < lstExecution.Items.Count; i++)
                    {
                        lstExecution.SetItemChecked(i, false);
                    }
                }
            }
        }

        /// <summary>
        /// Clears any selection in the other two command lists so that Add Command picks up this
        /// list's item. The command is added only when the tree's selection is a Loop or the root,
        /// which are the nodes that can hold commands.
        /// </summary>
        private void lstvMDC_DoubleClick(object sender, EventArgs e)
        {
            if (lstvMDC.SelectedItems.Count == 1)
            {
                if (lstvCommands.SelectedItems.Count > 0)
                {
                    lstvCommands.SelectedItems[0].Selected = false;
                }
                if (listViewDM100Commands.SelectedItems.Count > 0)
                {
                    listViewDM100Commands.SelectedItems[0].Selected = false;
                }
                if ((this.trvScript.SelectedNode.Name == "Loop") || (this.trvScript.SelectedNode.Name == "CScript"))
                {
                    this.btnAddCommand.PerformClick();
                }
            }
        }

        /// <summary>
        /// Same rule as lstvMDC_DoubleClick, with the selection cleared in the MDC and DM100 lists
        /// instead.
        /// </summary>
        private void lstvCommands_DoubleClick(object sender, EventArgs e)
        {
            if (lstvCommands.SelectedItems.Count == 1)
            {
                if (lstvMDC.SelectedItems.Count > 0)
                {
                    lstvMDC.SelectedItems[0].Selected = false;
                }
                if (listViewDM100Commands.SelectedItems.Count > 0)
                {
                    listViewDM100Commands.SelectedItems[0].Selected = false;
                }
                if ((this.trvScript.SelectedNode.Name == "Loop") || (this.trvScript.SelectedNode.Name == "CScript"))
                {
                    this.btnAddCommand.PerformClick();
                }
            }
        }

        //Only the list on the shown tab keeps a selection, so that Add Command adds what the user sees selected.
        private void tabCommands_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A list counts as shown when its direct parent is the selected tab page.
            foreach (ListView list in new ListView[] { lstvCommands, lstvMDC, listViewDM100Commands })
            {
                if (list.Parent != tabCommands.SelectedTab)
                {
                    list.SelectedItems.Clear();
                }
            }
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            // The About form is shown modally, so the main form waits until it closes.
            About a = new About();
            a.ShowDialog();
        }

        /// <summary>
        /// Enter adds the single selected item at once, without the tree-selection check that the
        /// double-click handlers make.
        /// </summary>
        private void lstvMDC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (lstvMDC.SelectedItems.Count == 1)
                {
                    this.btnAddCommand.PerformClick();
                }
            }
        }

        /// <summary>
        /// Edits the selected communication in a dialog pre-filled with its values, which also
        /// receives commList and the index. On OK the same Comm object is updated in place, and the
        /// entry at the same index is renamed in both lists. This relies on lstExecution,
        /// lstCommunications and commList keeping the same order. The button is disabled when
        /// nothing is selected, so ix is not -1 here.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            //When we click, get the comm that we're editing
            int ix = lstCommunications.SelectedIndex;
            Comm c = commList[ix];
            CommDialog aDialog = new CommDialog(  c.CommunicationName,
                                                c.CommunicationConnection,
                                                c.Param1,
                                                c.Param2,
                                                c.TimeOut,
                                                c.MaxRetries,
                                                commList,
                                                ix,
                                                c.AddressOverride,
                                                c.UseOverride,
                                                true);
            aDialog.ShowDialog();
            if (aDialog.DialogResult == DialogResult.OK)
            {
                c.CommunicationName = aDialog.CommName;
                c.CommunicationConnection = aDialog.ConnectionType;
                c.Param1 = aDialog.Param1;
                c.Param2 = aDialog.Param2;
                c.TimeOut = aDialog.Timeout;
                c.MaxRetries = aDialog.MaxRetries;
                c.AddressOverride = aDialog.Address;
                c.UseOverride = aDialog.OverrideChecked;
                lstExecution.Items[ix] = aDialog.CommName;
                lstCommunications.Items[ix] = aDialog.CommName;
            }
            // The selection is set again after the dialog closes, whether it was accepted or
            // cancelled.
            lstCommunications.SelectedIndex = ix;
        }

        /// <summary>
        /// Edit and remove are only offered while a communication is selected; SelectedIndex is -1
        /// when none is.
        /// </summary>
        private void lstCommunications_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstCommunications.SelectedIndex >= 0)
            {
                this.btnEdit.Enabled = true;
                this.btnRemoveComm.Enabled = true;
            }
            else
            {
                this.btnEdit.Enabled = false;
                this.btnRemoveComm.Enabled = false;
            }
        }

        private void lstCommunications_DoubleClick(object sender, EventArgs e)
        {
            if (lstCommunications.SelectedIndex >= 0)
            {
                this.btnEdit.PerformClick();
            }
        }

        /// <summary>
        /// The tooltip follows the log row under the pointer and is cleared when the pointer is not
        /// over a row.
        /// </summary>
        private void lvLog_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo info = lvLog.HitTest(e.X, e.Y);
            ListViewItem item = info.Item;

            if (item != null)
            {
                toolTip.SetToolTip(lvLog, item.ToolTipText);
            }
            else
            {
                toolTip.SetToolTip(lvLog, String.Empty);
            }
        }

        /// <summary>
        /// A command node cannot hold new commands, so the tree selection falls back to the root
        /// before the command is added.
        /// </summary>
        private void lstvCommands_MouseClick(object sender, MouseEventArgs e)
        {
            if (trvScript.SelectedNode.Name != "Loop" && trvScript.SelectedNode.Name != "CScript")
            {
                trvScript.SelectedNode = trvScript.Nodes[0];
            }
        }

        /// <summary>
        /// Unlike lstvCommands_MouseClick, this refuses the click: focus moves to the tree and the
        /// clicked item is deselected while a command node is selected.
        /// </summary>
        private void lstvMDC_MouseClick(object sender, MouseEventArgs e)
        {
            if (trvScript.SelectedNode.Name != "Loop" && trvScript.SelectedNode.Name != "CScript")
            {
                ListViewHitTestInfo hit = lstvMDC.HitTest(e.X, e.Y);
                trvScript.Focus();
                hit.Item.Selected = false;
                return;
            }
        }

        private void trvScript_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier flags, so only a bare Delete matches; Shift+Delete, for
            // example, does not.
            if (Convert.ToInt32(e.KeyData) == (int) Keys.Delete)
            {
                btnRemoveCommand.PerformClick();
            }
        }

        /// <summary>
        /// Columns are fitted to their headers only when the log has rows, but column 3 is always
        /// fitted, so the log needs at least four columns.
        /// </summary>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            if (lvLog.Items.Count > 0)
            {
                this.lvLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            this.lvLog.Columns[3].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        private void lstCommunications_KeyDown(object sender, KeyEventArgs e)
        {
            if (Convert.ToInt32(e.KeyData) == (int) Keys.Delete)
            {
                btnRemoveComm.PerformClick();
            }
        }

        private void lstExecution_MouseClick(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns ListBox.NoMatches, which is -1, when the click misses every
            // item.
            indexClicked = lstExecution.IndexFromPoint(e.Location);
        }

        private void lstExecution_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Checking an item clears the selection, so the checkbox click does not leave a
            // highlighted row behind.
            lstExecution.SelectedIndex = -1;
        }

        private void lstCommunications_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get Copy. Anything else keeps the default effect of None, and the
            // list refuses the drop.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void lstCommunications_DragDrop(object sender, DragEventArgs e)
        {
            // Same one-file rule as DragScriptFile, except the file is opened as a communications
            // file.
            string[] filenames = (string[]) e.Data.GetData(DataFormats.FileDrop);
            if (filenames.Length > 1)
            {
                MessageBox.Show("Only one file can be dropped at a given time.");
                return;
            }
            if (filenames.Length == 1)
            {
                OpenComms(filenames[0]);
            }
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            // Tab 0 is the communications page and tab 1 is the script page; any other tab makes
            // Save do nothing.
            if (tabScriptControl.SelectedIndex == 0)
            {
                SaveComms();
            }
            else if (tabScriptControl.SelectedIndex == 1)
            {
                SaveScript();
            }
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            // Communications use OpenComms with no path, while scripts are chosen here from XML
            // files and opened by path.
            if (tabScriptControl.SelectedIndex == 0)
            {
                OpenComms();
            }
            else if (tabScriptControl.SelectedIndex == 1)
            {
                OpenFileDialog oFD = new OpenFileDialog();
                oFD.Filter = "XML files (*.xml)|*.xml";
                if (oFD.ShowDialog() == DialogResult.OK)
                {
                    OpenScript(oFD.FileName);
                }   
            }
        }

        /// <summary>
        /// Asks before replacing existing entries. The log is cleared before the file dialog opens,
        /// so cancelling the dialog still leaves the log empty.
        /// </summary>
        private void btnOpenLog_Click(object sender, EventArgs e)
        {
            if (this.lvLog.Items.Count > 0)
            {
                DialogResult result = MessageBox.Show("There are currently entries in the log. Do you wish to overwrite these entries?", "Log", MessageBoxButtons.OKCancel);
                if (result != DialogResult.OK)
                {
                    return;
                }
            }
            this.lvLog.Items.Clear();
            OpenFileDialog oFD = new OpenFileDialog();
            oFD.Filter = "XML Files (*.xml)|*.xml";
            if (oFD.ShowDialog() == DialogResult.OK)
            {
                OpenLog(oFD.FileName);
            }
        }

        /// <summary>
        /// Matching ignores case, and any unknown text falls back to TEXT. For example, "FILE"
        /// gives FILE and "csv" gives TEXT.
        /// </summary>
        private RTDDataType ConvertRTDDataType(string type)
        {
            switch (type.ToLower())
            {
                case "text":
                    return RTDDataType.TEXT;
                case "file":
                    return RTDDataType.FILE;
            }
            return RTDDataType.TEXT;
        }

        /// <summary>
        /// Inverse of the overload above. FILE is written as "File", which the reader still accepts
        /// because it lowercases its input, so the pair round-trips.
        /// </summary>
        private string ConvertRTDDataType(RTDDataType type)
        {
            switch (type)
            {
                case RTDDataType.TEXT:
                    return "text";
                case RTDDataType.FILE:
                    return "File";
            }
            return "text";
        }

        /// <summary>
        /// Same rule as the other double-click handlers, with the selection cleared in the two
        /// other command lists.
        /// </summary>
        private void listViewDM100Commands_DoubleClick(object sender, EventArgs e)
        {
            if (listViewDM100Commands.SelectedItems.Count == 1)
            {
                if (lstvCommands.SelectedItems.Count > 0)
                {
                    lstvCommands.SelectedItems[0].Selected = false;
                }
                if (lstvMDC.SelectedItems.Count > 0)
                {
                    lstvMDC.SelectedItems[0].Selected = false;
                }
                if ((this.trvScript.SelectedNode.Name == "Loop") || (this.trvScript.SelectedNode.Name == "CScript"))
                {
                    this.btnAddCommand.PerformClick();
                }
            }
        }

        /// <summary>
        /// On disposing, the form first frees its component container if one exists, then lets the
        /// base class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    //The script as the run engine walks it: a MainList of SubLists, each SubList holding Commands.
    public class MainList : List<SubList>
    {
        /// <summary>
        /// The whole list is flattened this many times by ListToCommands.
        /// </summary>
        public int LoopCount { get; set; }

        public MainList(int loopCount)
        {
            LoopCount = loopCount;
        }
    }

    public class SubList : List<Command>
    {
        /// <summary>
        /// Repeats within each outer pass of the MainList; it is 1 for a command that sits directly
        /// under the root.
        /// </summary>
        public int LoopCount { get; set; }

        public SubList(int loopCount)
        {
            LoopCount = loopCount;
        }
    }
}
