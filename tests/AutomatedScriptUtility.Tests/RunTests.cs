/*
 * Builds one script on two communications and checks the log against lines computed from the
 * script's shape. Setup creates the communications and the script, Expected and Both give the
 * lines each communication should log, Lines reads the real log in the same pipe-joined form, and
 * Finish waits until the run is over. Tests vary the order checks: exact for sequential runs,
 * sorted for parallel ones, prefix-only for looping ones.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutomatedScriptUtility.Other_Forms;
using Xunit;

namespace AutomatedScriptUtility.Tests
{
    // Runs scripts from the Execution tab as a user does, against the display stand-in (own ports per test).
    public class RunTests
    {
        // Communications "Near" (port) and "Far" (port + 1, override to address 1), both checked; script:
        // Ping 1, Loop (2) { Delay ms with reconnect, Ping 1, Blank Display 9 }, Delay ms.
        static void Setup(Ui ui, int port, int ms = 10, bool overrideFar = true)
        {
            ui.Tab(0);
            foreach (string name in new[] { "Near", "Far" })
            {
                ui.Fill<CommDialog>(d =>
                {
                    Ui.Type(d, "txtName", name);
                    ((RadioButton)Ui.Field(d, "rdoRemote")).Checked = true;
                    Ui.Type(d, "txtIPAddress", "127.0.0.1");
                    // Far listens one port above Near, for example 6811 and 6812.
                    Ui.Type(d, "txtPort", (port + (name == "Far" ? 1 : 0)).ToString());
                    ((CheckBox)Ui.Field(d, "chkOverride")).Checked = overrideFar && name == "Far";
                });
                ui.Click("btnAddComm");
            }
            TreeView tree = ui.Get<TreeView>("trvScript");
            Script.Select(ui, tree.Nodes[0]);
            Script.Add(ui, "lstvCommands", "Ping");
            // Group leaves the new Loop selected, so the next three Adds go inside it.
            Script.Group(ui, 2);
            Script.Add(ui, "lstvCommands", "Delay", f => { Script.Set(f, "milliseconds", ms); Script.Set(f, "Reconnect", true); });
            Script.Add(ui, "lstvCommands", "Ping");
            // Address 9 gets no response unless the communication overrides it to address 1, which
            // the Blank Display expectation depends on.
            Script.Add(ui, "lstvCommands", "Blank Display", f => Script.Set(f, "address", (byte)9));
            // Back at the root, so the final Delay lands after the Loop rather than inside it.
            Script.Select(ui, tree.Nodes[0]);
            Script.Add(ui, "lstvCommands", "Delay", f => Script.Set(f, "milliseconds", ms));
            ui.Tab(2);
            ui.Get<CheckBox>("chkCheckAll").Checked = true;
        }

        static string Line(string comm, string command, string error, string tip, string colour = null)
        {
            // Fields follow the order Lines produces: comm, command, error, colour, tip; the
            // colour defaults from the error and is green only for OK.
            return string.Join("|", comm, command, error, colour ?? (error == "OK" ? "LightGreen" : "LightPink"), tip);
        }

        static string[] Expected(string comm, bool overridden, int ms)
        {
            string[] loop =
            {
                Line(comm, "Delay", "OK", "Milliseconds: " + ms),
                Line(comm, "Ping", "OK", "Address: 1"),
                Line(comm, "M2 Blank Display", overridden ? "OK" : "cV15NErr_NoResponse", overridden ? "Address: 1" : "Address: 9"),
            };
            // Ping, the loop body twice (repeat 2), then the closing Delay: 8 lines per
            // communication, 16 for Both.
            return new[] { Line(comm, "Ping", "OK", "Address: 1") }.Concat(loop).Concat(loop).Concat(new[] { Line(comm, "Delay", "OK", "Milliseconds: " + ms) }).ToArray();
        }

        static string[] Both(int ms = 10, bool overrideFar = true)
        {
            // Near before Far, the order a sequential run logs them.
            return Expected("Near", false, ms).Concat(Expected("Far", overrideFar, ms)).ToArray();
        }

        // Comm, command, error text, colour and the tool-tip's first line (all of it and the time when full).
        static string[] Lines(Ui ui, bool full = false)
        {
            // The colour is compared by BackColor.Name, for example 'LightGreen'; unless full,
            // only the tool tip's first line is kept, and a null tool tip becomes one empty line.
            return ui.Get<ListView>("lvLog").Items.Cast<ListViewItem>().Select(i => Line(i.SubItems[1].Text, i.SubItems[2].Text, i.SubItems[3].Text,
                full ? i.ToolTipText + "|" + i.SubItems[0].Text : (i.ToolTipText ?? "").Split('\n')[0], i.BackColor.Name)).ToArray();
        }

        // Waits for the run's end (controls back) and the given number of log lines.
        static void Finish(Ui ui, int lines = 0)
        {
            // With lines at 0, this waits only for the run to end.
            ui.Pump(() => !ui.Get<BackgroundWorker>("worker").IsBusy && ui.Get<Button>("btnStartScript").Enabled && ui.Get<ListView>("lvLog").Items.Count >= lines);
        }

        [Fact]
        public void SequentialRunLogsEveryCommandPerCommunicationAndRepeat()
        {
            Ui.Run(ui =>
            {
                ui.Tab(2);
                // A message box is expected because Start is pressed with no communication
                // checked.
                ui.Message();
                ui.Click("btnStartScript");
                Assert.Equal("Please check at least one communication on which to execute the script.", ui.Messages.Single());
                Assert.Empty(ui.Get<ListView>("lvLog").Items);

                Setup(ui, 6811);
                ui.Click("btnStartScript");
                Finish(ui, Both().Length);
                ui.AssertAnswered();
                // Exact order: every Near line precedes every Far line.
                Assert.Equal(Both(), Lines(ui));
            });
        }

        [Fact]
        public void ParallelRunLogsTheSameLinesFromBothCommunications()
        {
            Ui.Run(ui =>
            {
                // Far has no override here, so its Blank Display to address 9 also fails.
                Setup(ui, 6813, 10, false);
                ui.Get<CheckBox>("chkParallel").Checked = true;
                ui.Click("btnStartScript");
                Finish(ui, Both().Length);
                // Parallel runs interleave the two communications, so only the sorted lines are
                // compared.
                Assert.Equal(Both(10, false).OrderBy(l => l), Lines(ui).OrderBy(l => l));
            });
        }

        [Fact]
        public void LoopRunsUntilStop()
        {
            Ui.Run(ui =>
            {
                // Slower than the other runs: a window pumped by DoEvents under a steady stream of logs never gets to Stop.
                Setup(ui, 6815, 100);
                ui.Get<CheckBox>("chkLoop").Checked = true;
                ListView log = ui.Get<ListView>("lvLog");
                ui.Click("btnStartScript");
                // Stops only after the second pass has been logged.
                ui.Pump(() => log.Items.Cast<ListViewItem>().Any(i => i.SubItems[3].Text == "Loop Iteration Complete - 2"));
                ui.Click("btnStopScript");
                Finish(ui);
                // The first two passes must match exactly, separated by a blue Script line with an
                // empty comm and tip.
                string[] twice = Both(100).Concat(new[] { Line("", "Script", "Loop Iteration Complete - 1", "", "LightSteelBlue") }).Concat(Both(100)).ToArray();
                Assert.Equal(twice, Lines(ui).Take(twice.Length));
                string[] entries = log.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text).ToArray();
                Assert.Contains("Script Cancelling...", entries);
                string[] iterations = entries.Where(e => e.StartsWith("Loop Iteration Complete - ")).ToArray();
                // Iteration markers count up from 1 without gaps, however many passes ran before
                // Stop took effect.
                Assert.Equal(Enumerable.Range(1, iterations.Length).Select(n => "Loop Iteration Complete - " + n), iterations);
                Assert.False(ui.Get<Button>("btnStopScript").Enabled);
            });
        }

        [Fact]
        public void LogIsSavedClearedAndOpenedAgain()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            Ui.Run(ui =>
            {
                Setup(ui, 6817);
                ui.Click("btnStartScript");
                Finish(ui, Both().Length);
                string[] before = Lines(ui, true);
                ui.File(path);
                ui.Click("btnSaveLog");

                // Cancelling the overwrite question keeps the current log.
                ui.Message(DialogResult.Cancel);
                ui.Click("btnOpenLog");
                Assert.Equal(before, Lines(ui, true));

                // OK plus the saved file replaces the log with the file's entries, which must
                // match what was saved, tool tips and times included.
                ui.Message(DialogResult.OK).File(path);
                ui.Click("btnOpenLog");
                ui.AssertAnswered();
                Assert.Equal("There are currently entries in the log. Do you wish to overwrite these entries?", ui.Messages.Last());
                Assert.Equal(before, Lines(ui, true));

                ui.Click("btnClearLog");
                Assert.Empty(ui.Get<ListView>("lvLog").Items);
            });
        }
    }
}
