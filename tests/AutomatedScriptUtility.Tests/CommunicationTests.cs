/*
 * Drives the communications tab of the main form through the Ui test helper. Dialog answers are
 * queued with Fill, Then and Message before the click that opens the dialog. Results are then read
 * back from the list boxes, the commList field and the collected message texts. Direct and Remote
 * fill a CommDialog for either connection type. AddTwo builds the two-entry setup that the edit,
 * remove, clear, save and open tests start from, and the DM100 tests reuse Direct. Each test runs
 * inside Ui.Run.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutomatedScriptUtility.Other_Forms;
using Xunit;

namespace AutomatedScriptUtility.Tests
{
    public class CommunicationTests
    {
        /// <summary>
        /// Refusal texts the dialog is expected to show; the first test compares them in order
        /// against ui.Messages.
        /// </summary>
        const string Missing = "Missing one or more parameters.";
        const string Malformed = "One or more parameters are incorrectly formatted.";

        /// <summary>
        /// Fills the name, selects the direct radio button, then types the COM port, with the baud
        /// rate always 9600; it is internal because DM100Tests calls it for its own ports.
        /// </summary>
        internal static void Direct(CommDialog d, string name, string port)
        {
            Ui.Type(d, "txtName", name);
            ((RadioButton)Ui.Field(d, "rdoDirect")).Checked = true;
            Ui.Type(d, "txtComPort", port);
            Ui.Type(d, "cmbBaudRate", "9600");
        }

        /// <summary>
        /// Remote counterpart with the port fixed at 5000; the IP text is typed as given, so tests
        /// can feed malformed addresses.
        /// </summary>
        static void Remote(CommDialog d, string name, string ip)
        {
            Ui.Type(d, "txtName", name);
            ((RadioButton)Ui.Field(d, "rdoRemote")).Checked = true;
            Ui.Type(d, "txtIPAddress", ip);
            Ui.Type(d, "txtPort", "5000");
        }

        /// <summary>
        /// Reads the entry names shown in lstCommunications, in display order.
        /// </summary>
        static string[] Names(Ui ui)
        {
            return ui.Get<ListBox>("lstCommunications").Items.Cast<string>().ToArray();
        }

        // Adds "Sign" (Direct, COM 3) and "Wall" (Remote, address override 4) through the dialog.
        internal static void AddTwo(Ui ui)
        {
            ui.Tab(0);
            ui.Fill<CommDialog>(d => Direct(d, "Sign", "3"));
            ui.Click("btnAddComm");
            // The override check box is ticked before txtAddress is typed; a saved and reopened
            // Wall later reads back UseOverride true and AddressOverride 4.
            ui.Fill<CommDialog>(d => { Remote(d, "Wall", "127.0.0.1"); ((CheckBox)Ui.Field(d, "chkOverride")).Checked = true; Ui.Type(d, "txtAddress", "4"); });
            ui.Click("btnAddComm");
        }

        [Fact]
        public void AddsDirectAndRemoteAndRefusesBadInput()
        {
            Ui.Run(ui =>
            {
                ui.Tab(0);
                // Three answers for one dialog: an empty name is refused as Missing, port "three"
                // as Malformed, and only the third set is accepted, so one click adds one entry.
                ui.Fill<CommDialog>(d => Direct(d, "", "3")).Message()
                  .Fill<CommDialog>(d => Direct(d, "Sign", "three")).Message()
                  .Fill<CommDialog>(d => Direct(d, "Sign", "3"));
                ui.Click("btnAddComm");
                // Reusing "Sign" is refused as a duplicate name and "127.0.0.x" as Malformed
                // before Wall is accepted.
                ui.Fill<CommDialog>(d => Remote(d, "Sign", "127.0.0.1")).Message()
                  .Fill<CommDialog>(d => Remote(d, "Wall", "127.0.0.x")).Message()
                  .Fill<CommDialog>(d => Remote(d, "Wall", "127.0.0.1"));
                ui.Click("btnAddComm");
                // A cancelled dialog must add nothing, which the two-name assertion below
                // confirms.
                ui.Then<CommDialog>(d => d.CancelButton.PerformClick());
                ui.Click("btnAddComm");

                ui.AssertAnswered();
                Assert.Equal(new[] { Missing, Malformed, "A communication with this name already exists.", Malformed }, ui.Messages);
                Assert.Equal(new[] { "Sign", "Wall" }, Names(ui));
                // lstExecution must hold the same names in the same order as lstCommunications.
                Assert.Equal(Names(ui), ui.Get<CheckedListBox>("lstExecution").Items.Cast<string>());
                List<Comm> comms = ui.Get<List<Comm>>("commList");
                Assert.Equal(Comm.ConnectionType.Direct, comms[0].CommunicationConnection);
                Assert.Equal("3", comms[0].Param1);
                Assert.Equal(Comm.ConnectionType.Remote, comms[1].CommunicationConnection);
                Assert.Equal("127.0.0.1", comms[1].Param1);
            });
        }

        [Fact]
        public void EditsRemovesAndClears()
        {
            Ui.Run(ui =>
            {
                AddTwo(ui);
                ListBox list = ui.Get<ListBox>("lstCommunications");
                list.SelectedIndex = 1;
                ui.Then<CommDialog>(d =>
                {
                    Assert.Equal("Wall", d.CommName);
                    Assert.True(d.OverrideChecked);
                    Remote(d, "Sign", "127.0.0.2");
                    d.AcceptButton.PerformClick();
                }).Message().Fill<CommDialog>(d => Ui.Type(d, "txtName", "Wall 2"));
                ui.Click("btnEdit");
                Assert.Equal(new[] { "Sign", "Wall 2" }, Names(ui));
                Assert.Equal("127.0.0.2", ui.Get<List<Comm>>("commList")[1].Param1);

                list.SelectedIndex = 0;
                ui.Fill<CommDialog>(d => Ui.Type(d, "txtComPort", "4"));
                // Raising OnDoubleClick opens the same edit dialog for the selected entry,
                // changing Sign's port from 3 to 4.
                Ui.Raise(list, "OnDoubleClick", System.EventArgs.Empty);
                Assert.Equal("4", ui.Get<List<Comm>>("commList")[0].Param1);

                list.SelectedIndex = 0;
                ui.Click("btnRemoveComm");
                Assert.Equal(new[] { "Wall 2" }, Names(ui));
                list.SelectedIndex = 0;
                // The Delete key removes the selected entry just as btnRemoveComm does.
                Ui.Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Empty(Names(ui));

                AddTwo(ui);
                // Clearing empties both lstCommunications and lstExecution.
                ui.Click("btnClearComms");
                Assert.Empty(Names(ui));
                Assert.Empty(ui.Get<CheckedListBox>("lstExecution").Items);
                ui.AssertAnswered();
            });
        }

        [Fact]
        public void SavesAndOpensCommunicationsThroughTheFileMenuAndADrop()
        {
            // A random name under the temp folder for the saved configuration; bad holds XML that
            // stops mid-element, so loading it fails.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            string bad = Path.GetTempFileName();
            File.WriteAllText(bad, "<COMMUNICATIONS><ENT name=\"x\"");
            Ui.Run(ui =>
            {
                AddTwo(ui);
                // ui.File queues the path the next file dialog returns, here first for Save As and
                // then for Open.
                ui.File(path);
                ui.Get<ToolStripMenuItem>("mnuSaveAs").PerformClick();
                ui.Click("btnClearComms");

                ui.File(path);
                ui.Get<ToolStripMenuItem>("mnuOpen").PerformClick();
                Assert.Equal(new[] { "Sign", "Wall" }, Names(ui));
                Comm wall = ui.Get<List<Comm>>("commList")[1];
                Assert.Equal(Comm.ConnectionType.Remote, wall.CommunicationConnection);
                // The override flag and its number survive the save and open round trip.
                Assert.True(wall.UseOverride);
                Assert.Equal(4, wall.AddressOverride);

                ui.Click("btnClearComms");
                // Dropping the saved file on the list loads it the same way the Open menu does.
                Ui.DropFile(ui.Get<ListBox>("lstCommunications"), path);
                Assert.Equal(new[] { "Sign", "Wall" }, Names(ui));

                // Queues the answer to the error message box the failed load shows; exactly one
                // message is expected.
                ui.Message();
                Ui.DropFile(ui.Get<ListBox>("lstCommunications"), bad);
                Assert.StartsWith("Unable to load communication configuration file.", ui.Messages.Single());
                ui.AssertAnswered();
            });
        }
    }
}
