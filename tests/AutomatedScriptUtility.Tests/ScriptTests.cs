/*
 * Checks script editing on the Script tab. Every command of the three lists is added and reopened
 * through its dialog, dialogs reject bad input, scripts survive Save As, Open and file drop, and
 * nodes move, drag and delete. Script.Xml serialises the tree, so states before and after an
 * action are compared as strings. AddEverything builds the full tree that the first and third
 * tests start from.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace AutomatedScriptUtility.Tests
{
    public class ScriptTests
    {
        [Fact]
        public void EveryCommandIsAddedAndEditedThroughItsDialog()
        {
            Ui.Run(ui =>
            {
                Script.AddEverything(ui);
                TreeNode root = ui.Get<TreeView>("trvScript").Nodes[0];
                // Flattens one level: nodes under the Loop are taken in place of the Loop itself.
                TreeNode[] commands = root.Nodes.Cast<TreeNode>().SelectMany(n => n.Name == "Loop" ? n.Nodes.Cast<TreeNode>() : new[] { n }).ToArray();
                // The 2 is Delay and Ping added after the M2 group; the total is 68 command nodes.
                Assert.Equal(26 + 2 + 31 + 9, commands.Length);
                // Each node's Tag must hold a Command.
                Assert.All(commands, n => Assert.IsAssignableFrom<Command>(n.Tag));

                // OK on an unchanged edit dialog keeps the command as it was: the dialog opened with its values.
                string before = Script.Xml(ui);
                // Nodes that open no dialog are skipped; their text is compared with 'DM100'
                // removed.
                foreach (TreeNode node in commands.Where(n => !Script.NoDialog.Contains(n.Text.Replace("DM100", "")) && n.Text != "DM100GetStatus" && n.Text != "DM100Blank"))
                {
                    // Queues pressing the accept button of the next dialog, leaving every value as
                    // it opened.
                    ui.Then<Form>(f => f.AcceptButton.PerformClick());
                    Script.DoubleClick(ui, node);
                }
                ui.AssertAnswered();
                // OK on unchanged dialogs must leave the serialised tree identical.
                Assert.Equal(before, Script.Xml(ui));

                // A changed value is stored in the command.
                foreach (TreeNode node in commands.Where(n => n.Text != "DM100GetStatus" && n.Text != "DM100Blank"))
                {
                    string old = Script.Xml(ui);
                    // Sets the first visible, enabled text box holding '1' or a non-empty
                    // all-digit value to '2'; '1' is the default Script.Defaults typed.
                    ui.Fill<Form>(f => Script.Controls(f).OfType<TextBox>().First(b => b.Visible && b.Enabled && (b.Text == "1" || b.Text.All(char.IsDigit) && b.Text != "")).Text = "2");
                    Script.DoubleClick(ui, node);
                    // Each edit must change the XML; the node text names the command that failed.
                    Assert.True(old != Script.Xml(ui), node.Text);
                }
                ui.AssertAnswered();
            });
        }

        [Fact]
        public void DialogsRefuseEmptyAndMalformedValuesAndCancelAddsNothing()
        {
            Ui.Run(ui =>
            {
                Script.Select(ui, ui.Get<TreeView>("trvScript").Nodes[0]);
                ui.Get<TabControl>("tabCommands").SelectedIndex = 0;
                ui.Get<ListView>("lstvCommands").Items.Cast<ListViewItem>().First(i => i.Text == "Delete File").Selected = true;
                // Three queued answers to the same dialog: an empty address, then 300 with
                // defaults, then Cancel; the first two are each followed by an expected message
                // box.
                ui.Fill<Other_Forms.DeleteFile>(f => Ui.Type(f, "txtAddress", "")).Message()
                  .Fill<Other_Forms.DeleteFile>(f => { Ui.Type(f, "txtAddress", "300"); Script.Defaults(f); }).Message()
                  .Then<Other_Forms.DeleteFile>(f => f.CancelButton.PerformClick());
                ui.Click("btnAddCommand");
                ui.AssertAnswered();
                Assert.Equal(new[] { "Missing one or more parameters.", "One or more parameters are incorrectly formatted." }, ui.Messages);
                // Cancelling after the errors adds nothing to the script.
                Assert.Empty(ui.Get<TreeView>("trvScript").Nodes[0].Nodes);

                // A priority typed that is not in the list is no priority.
                foreach (ListViewItem i in ui.Get<ListView>("lstvCommands").Items)
                    i.Selected = i.Text == "Insert Message to Playlist";
                ui.Fill<Other_Forms.InsertMsgToPlaylist>(f =>
                {
                    Script.Defaults(f);
                    ComboBox priority = (ComboBox)Ui.Field(f, "cmbMessagePriority");
                    // With no item selected, the free-typed text counts as a missing parameter.
                    priority.SelectedIndex = -1;
                    priority.Text = "Urgent";
                }).Message().Then<Other_Forms.InsertMsgToPlaylist>(f => f.CancelButton.PerformClick());
                ui.Click("btnAddCommand");
                ui.AssertAnswered();
                Assert.Equal("Missing one or more parameters.", ui.Messages.Last());
                Assert.Empty(ui.Get<TreeView>("trvScript").Nodes[0].Nodes);

                // The entry picked on the shown tab is the one added, whatever another tab's list still holds.
                ui.Get<TabControl>("tabCommands").SelectedIndex = 1;
                ui.Get<ListView>("lstvMDC").Items.Cast<ListViewItem>().First(i => i.Text == "Erase Firmware").Selected = true;
                ui.Fill<Other_Forms.Generic>(f => Assert.Equal("Erase Firmware", f.Text));
                ui.Click("btnAddCommand");
                // The added node is the MDC entry, not the selection left on the other tab.
                Assert.Equal("MDCEraseFirmware", ui.Get<TreeView>("trvScript").Nodes[0].Nodes[0].Text);
            });
        }

        [Fact]
        public void EveryCommandSurvivesSavingAndOpening()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            string again = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            // GetTempFileName creates the file, which is then filled with truncated XML so loading
            // it fails.
            string bad = Path.GetTempFileName();
            File.WriteAllText(bad, "<CSCRIPT repeat=\"1\"><DELAY");
            Ui.Run(ui =>
            {
                Script.AddEverything(ui);
                // Applies to the node selected last, which AddEverything leaves at the root.
                ui.Get<NumericUpDown>("nudTimes").Value = 1;
                string xml = Script.Xml(ui);
                ui.File(path);
                ui.Get<ToolStripMenuItem>("mnuSaveAs").PerformClick();

                // A message box is expected when the whole script is removed.
                ui.Message();
                Script.Select(ui, ui.Get<TreeView>("trvScript").Nodes[0]);
                ui.Click("btnRemoveCommand");
                Assert.Empty(ui.Get<TreeView>("trvScript").Nodes[0].Nodes);

                ui.File(path);
                ui.Get<ToolStripMenuItem>("mnuOpen").PerformClick();
                ui.AssertAnswered();
                // Opening the saved file restores the exact tree.
                Assert.Equal(xml, Script.Xml(ui));
                ui.File(again);
                ui.Get<ToolStripMenuItem>("mnuSaveAs").PerformClick();
                // Saving the reopened script gives the same file text.
                Assert.Equal(File.ReadAllText(path), File.ReadAllText(again));

                // Dropping a file on the tree loads it the same way as Open.
                Ui.DropFile(ui.Get<TreeView>("trvScript"), again);
                Assert.Equal(xml, Script.Xml(ui));
                TreeNode loop = ui.Get<TreeView>("trvScript").Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Name == "Loop");
                // The Loop keeps its repeat count of 2 through save and load.
                Assert.Equal("Loop (2)", loop.Text);

                ui.Message();
                // The truncated file must be refused with the message checked below.
                Ui.DropFile(ui.Get<TreeView>("trvScript"), bad);
                ui.AssertAnswered();
                Assert.Equal("Unable to load script file!", ui.Messages.Last());
            });
        }

        static string[] Texts(TreeNode parent)
        {
            return parent.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void GroupsMoveDragAndRemove()
        {
            Ui.Run(ui =>
            {
                TreeView tree = ui.Get<TreeView>("trvScript");
                TreeNode root = tree.Nodes[0];
                Script.Select(ui, root);
                Script.Add(ui, "lstvCommands", "Ping");
                Script.Add(ui, "lstvCommands", "Blank Display");
                TreeNode loop = Script.Group(ui, 3);
                Assert.Equal("Loop (3)", loop.Text);
                Script.Add(ui, "lstvMDC", "Get Status");
                Script.Add(ui, "lstvMDC", "Stop Schedule");

                Script.Select(ui, root.Nodes[1]);
                ui.Click("btnMoveUp");
                // Move Up on the second root child swaps it with the first.
                Assert.Equal(new[] { "M2BlankDisplay", "Ping", "Loop (3)" }, Texts(root));
                ui.Click("btnMoveDown");
                Assert.Equal(new[] { "Ping", "M2BlankDisplay", "Loop (3)" }, Texts(root));
                Script.Select(ui, loop.Nodes[1]);
                ui.Click("btnMoveUp");
                // Moves work inside the Loop as well.
                Assert.Equal(new[] { "MDCStopSchedule", "MDCGetStatus" }, Texts(loop));

                // Drag the Ping command into the group.
                System.Drawing.Rectangle target = loop.Bounds;
                System.Drawing.Point at = tree.PointToScreen(new System.Drawing.Point(target.X + 2, target.Y + 2));
                DataObject data = new DataObject("System.Windows.Forms.TreeNode", root.Nodes[0]);
                // The drop point is just inside the Loop's bounds in screen coordinates, so Ping
                // goes into the Loop as its first child.
                Ui.Raise(tree, "OnDragDrop", new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                loop = root.Nodes.Cast<TreeNode>().Single(n => n.Name == "Loop");
                Assert.Equal(new[] { "M2BlankDisplay", "Loop (3)" }, Texts(root));
                Assert.Equal(new[] { "Ping", "MDCStopSchedule", "MDCGetStatus" }, Texts(loop));

                Script.Select(ui, loop.Nodes[0]);
                // Deleting a command removes it without asking.
                Ui.Raise(tree, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(2, loop.Nodes.Count);
                Script.Select(ui, loop);
                ui.Message(DialogResult.Cancel);
                // Deleting a group asks first; Cancel keeps it.
                Ui.Raise(tree, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(2, root.Nodes.Count);
                ui.Message(DialogResult.OK);
                // OK removes the Loop together with its contents.
                Ui.Raise(tree, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "M2BlankDisplay" }, Texts(root));

                // A group alone under CScript does not move, whatever was selected before it.
                Script.Select(ui, root.Nodes[0]);
                // Empties the root, so the next group is its only child.
                Ui.Raise(tree, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                loop = Script.Group(ui, 1);
                Script.Add(ui, "lstvCommands", "Ping");
                Script.Add(ui, "lstvCommands", "Ping");
                Script.Select(ui, loop.Nodes[1]);
                Assert.True(ui.Get<Button>("btnMoveUp").Enabled);
                Script.Select(ui, loop);
                // A lone group under the root has both move buttons disabled, even right after a
                // movable node was selected.
                Assert.False(ui.Get<Button>("btnMoveUp").Enabled);
                Assert.False(ui.Get<Button>("btnMoveDown").Enabled);
                ui.AssertAnswered();
            });
        }
    }
}
