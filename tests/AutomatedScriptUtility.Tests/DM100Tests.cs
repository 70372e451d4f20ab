/*
 * Runs scripts of DM100 commands against serial ports that exist as files named COM<n> in the
 * directory given by the DM100_SIGN_DIR environment variable. InSignDirectory switches the process
 * working directory there for one Ui.Run and restores it afterwards. The link on COM7 must already
 * be present, while Sign starts socat to create extra links on other numbers that answer with a
 * fixed reply. Add queues a refused attempt with emptied text boxes before each command that takes
 * values. Each test ends by reading the lvLog rows the run produces.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AutomatedScriptUtility.DM100_Commands;
using AutomatedScriptUtility.Other_Forms;
using Xunit;

namespace AutomatedScriptUtility.Tests
{
    public class DM100Tests
    {
        // Adds a DM100 entry; a dialog is first answered with every text box empty (refused), then with the values.
        static void Add(Ui ui, string item, params object[] values)
        {
            // Only commands with values get this refused attempt: every TextBox in the dialog is
            // cleared and the accept button pressed, which must raise one message box.
            if (values.Length > 0)
                ui.Then<Form>(f => { foreach (TextBox b in Script.Controls(f).OfType<TextBox>()) b.Text = ""; f.AcceptButton.PerformClick(); }).Message();
            // values alternates field name and value, so i steps by two; ("ProductId", "5",
            // "Price", "1.99") sets ProductId to 5 and Price to 1.99, and values may be
            // non-strings such as Dimming.manual or 40.
            Script.Add(ui, "listViewDM100Commands", item, f => { for (int i = 0; i < values.Length; i += 2) Script.Set(f, (string)values[i], values[i + 1]); }, values.Length > 0);
        }

        // Runs the body in the directory that holds the sign's COM7 link, where the program opens its ports.
        static void InSignDirectory(Action<Ui> body)
        {
            string dir = Environment.GetEnvironmentVariable("DM100_SIGN_DIR");
            // Fails at once with a hint when the variable is missing, before any port is opened.
            Assert.True(dir != null, "run under stubs/dm100-sign 7");
            string old = Environment.CurrentDirectory;
            // CurrentDirectory is process-wide, so it is restored in finally even when the body
            // throws; otherwise later tests would resolve COM names against the sign directory.
            Environment.CurrentDirectory = dir;
            try
            {
                Ui.Run(body);
            }
            finally
            {
                Environment.CurrentDirectory = old;
            }
        }

        // A sign on COM<port> of the working directory that answers the first packet with the given bytes.
        static Process Sign(string port, string reply)
        {
            string file = Path.GetTempFileName();
            // The reply goes to a temp file as ASCII so the shell command can cat it byte for
            // byte.
            File.WriteAllText(file, reply, System.Text.Encoding.ASCII);
            // socat creates a pseudo-terminal linked as COM<port> in the working directory, raw
            // and without echo. Its command reads one byte of the request, writes the reply, then
            // sleeps two seconds so the port stays open while the program reads.
            Process socat = Process.Start(new ProcessStartInfo("socat", "pty,link=COM" + port + ",raw,echo=0 \"SYSTEM:head -c 1 >/dev/null; cat " + file + "; sleep 2\"") { UseShellExecute = false });
            // Waits at most 50 × 100 ms, five seconds, for the link to appear; the process is
            // returned even if it never does, so callers must still kill it.
            for (int i = 0; i < 50 && !File.Exists("COM" + port); i++)
                Thread.Sleep(100);
            return socat;
        }

        [Fact]
        public void EveryCommandTalksToTheSignAndDialogsRefuseEmptyFields()
        {
            InSignDirectory(ui =>
            {
                ui.Tab(0);
                // Only COM7 has a sign behind it here.
                ui.Fill<CommDialog>(d => CommunicationTests.Direct(d, "Sign", "7"));
                ui.Click("btnAddComm");
                // Commands are added under the first node of the script tree.
                Script.Select(ui, ui.Get<TreeView>("trvScript").Nodes[0]);
                Add(ui, "Set Product Price", "ProductId", "5", "Price", "1.99");
                Add(ui, "Get Product Price", "Param1", "5");
                Add(ui, "Set Product Description", "ProductId", "5", "Description", "Milk", "Abbreviation", "MLK");
                Add(ui, "Get Product Description", "Param1", "5");
                Add(ui, "Set Product Mapping", "ProductId", "12", "LineNumber", "2");
                Add(ui, "Get Product Mapping", "Param1", "2");
                Add(ui, "Set Intensity", "Mode", Dimming.manual, "Level", 40);
                Add(ui, "Get Status");
                Add(ui, "Blank Sign");
                // A price query for product 77 makes the sign return an error, logged as the tenth
                // row.
                Add(ui, "Get Product Price", "Param1", "77");

                ui.Tab(2);
                // Checks only the first execution entry, the Sign link added above.
                ui.Get<CheckedListBox>("lstExecution").SetItemChecked(0, true);
                ui.Click("btnStartScript");
                ListView log = ui.Get<ListView>("lvLog");
                // Pumps UI messages until all ten commands are logged.
                ui.Pump(() => log.Items.Count == 10);
                ui.AssertAnswered();
                // Ten commands were added but two take no values, so eight refusals give eight
                // Missing messages.
                Assert.Equal(Enumerable.Repeat("Missing one or more parameters.", 8), ui.Messages);
                string nl = Environment.NewLine;
                Assert.Equal(new[]
                {
                    "DM100 Set Product Price OK Product Id: 5" + nl + "Price: 1.99" + nl,
                    "DM100 Get Product Price OK ProductId: 5" + nl + "Price: 1.99" + nl,
                    "DM100 Set Product Description OK ProductId: 5" + nl + "Description: Milk" + nl + "Abbreviation: MLK" + nl,
                    "DM100 Get Product Description OK ProductId: 5" + nl + "Description: Milk" + nl + "Abbreviation: MLK",
                    "DM100 Set Product Mapping OK ProductId: 12" + nl + "Line number: 2" + nl,
                    "DM100 Get Product Mapping OK Product Id: 12" + nl + "Line number: 2",
                    "DM100 Set Intensity OK Mode: manual" + nl + "Level: 40" + nl,
                    "DM100 Get Status OK SignCommStatus: Okay" + nl + "PriceStatus: PricesCurrent" + nl + "DimmingMode: manual" + nl + "Intensity: 40" + nl + "DescTextSupported: True",
                    "DM100 Blank OK ",
                    "DM100 Get Product Price Error Error: DM100 not configured to show this ProductId",
                }, log.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text + " " + i.SubItems[3].Text + " " + i.ToolTipText));
                // Column 1 names the communication every command went through.
                Assert.All(log.Items.Cast<ListViewItem>(), i => Assert.Equal("Sign", i.SubItems[1].Text));
            });
        }

        [Fact]
        public void ParallelRunLogsAPortWithoutSignAndRunsTheOtherToTheEnd()
        {
            InSignDirectory(ui =>
            {
                ui.Tab(0);
                foreach (string port in new[] { "7", "3" })
                {
                    ui.Fill<CommDialog>(d => CommunicationTests.Direct(d, "COM" + port, port));
                    ui.Click("btnAddComm");
                }
                Script.Select(ui, ui.Get<TreeView>("trvScript").Nodes[0]);
                Add(ui, "Get Status");
                Add(ui, "Blank Sign");
                ui.Tab(2);
                // Both links run in parallel; COM3 has no file in the sign directory, so opening
                // it fails.
                ui.Get<CheckBox>("chkCheckAll").Checked = true;
                ui.Get<CheckBox>("chkParallel").Checked = true;
                ui.Click("btnStartScript");
                ListView log = ui.Get<ListView>("lvLog");
                // Waits for at least three rows and for the start button to be enabled again,
                // which the test takes as the end of the run.
                ui.Pump(() => log.Items.Count >= 3 && ui.Get<Button>("btnStartScript").Enabled);
                // The failed port logs one LightPink row with an empty communication column, while
                // COM7 still runs both commands in LightGreen; rows are sorted because the
                // parallel logging order varies.
                Assert.Equal(new[]
                {
                    " Script No such file or directory LightPink",
                    "COM7 DM100 Blank OK LightGreen",
                    "COM7 DM100 Get Status OK LightGreen",
                }, log.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + " " + i.SubItems[2].Text + " " + i.SubItems[3].Text + " " + i.BackColor.Name).OrderBy(l => l));
            });
        }

        [Fact]
        public void RepliesThatCannotBeReadAreLoggedAsErrors()
        {
            InSignDirectory(ui =>
            {
                // Too short, neither ACK nor NAK, an ACK cut before its ETX.
                string[] ports = { "8", "9", "10" };
                // One sign per port, each with a reply the reader must reject.
                Process[] signs = { Sign(ports[0], "\u000200"), Sign(ports[1], "\u0002??X\u0003\u007f\u0004"), Sign(ports[2], "\u0002?S\u00061,1") };
                try
                {
                    ui.Tab(0);
                    foreach (string port in ports)
                    {
                        ui.Fill<CommDialog>(d => CommunicationTests.Direct(d, "COM" + port, port));
                        ui.Click("btnAddComm");
                    }
                    Script.Select(ui, ui.Get<TreeView>("trvScript").Nodes[0]);
                    Add(ui, "Get Status");
                    ui.Tab(2);
                    ui.Get<CheckBox>("chkCheckAll").Checked = true;
                    // chkParallel stays unset here, so the three links run without the parallel
                    // option.
                    ui.Click("btnStartScript");
                    ListView log = ui.Get<ListView>("lvLog");
                    ui.Pump(() => log.Items.Count == 3 && ui.Get<Button>("btnStartScript").Enabled);
                    // Two of the broken replies are reported as incomplete data and the middle one
                    // as unrecognized.
                    Assert.Equal(new[]
                    {
                        "COM8 DM100 Get Status Error Error: Incomplete data received",
                        "COM9 DM100 Get Status Error Error: Unrecognized response",
                        "COM10 DM100 Get Status Error Error: Incomplete data received",
                    }, log.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + " " + i.SubItems[2].Text + " " + i.SubItems[3].Text + " " + i.ToolTipText));
                }
                finally
                {
                    // Killing the socat processes and deleting the COM links in finally keeps the
                    // sign directory free of old ports even when an assertion fails.
                    foreach (Process sign in signs)
                        sign.Kill();
                    foreach (string port in ports)
                        File.Delete("COM" + port);
                }
            });
        }
    }
}
