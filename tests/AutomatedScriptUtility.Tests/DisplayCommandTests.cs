/*
 * Drives every M2 and MDC command through the application's own windows and checks the log they
 * produce. Run adds one Remote communication on the given local port and, for each Row, adds that
 * Row's list entry under the script root, sets the command dialog's properties by reflection, runs
 * the script and compares every log line in order. The rows form one script, so expectations
 * depend on order: later rows see the files, playlist entries, messages and settings left by
 * earlier ones. Each test finally compares files fetched by Get commands byte for byte with the
 * bytes it uploaded.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutomatedScriptUtility.Other_Forms;
using V15NetLib;
using Xunit;

namespace AutomatedScriptUtility.Tests
{
    // Every M2 (resp. MDC) command in one script, run by the engine against the stand-in display;
    // later commands read what earlier ones sent.
    public class DisplayCommandTests
    {
        /// <summary>
        /// Error-column text expected when the display reports that an item does not exist, taken
        /// from the enum member's name.
        /// </summary>
        static readonly string NotFound = V15NetError.cV15NErr_NotFound.ToString();
        /// <summary>
        /// File content that is uploaded and later read back; each test compares the downloaded
        /// copies with it.
        /// </summary>
        static readonly byte[] Bytes = { 0, 1, 2, 200, 255, 10, 13 };
        /// <summary>
        /// Fixed time with zero seconds used by the Set Time rows; expected strings use its default
        /// ToString form, and M2 Get Status uses its ToUniversalTime form.
        /// </summary>
        static readonly DateTime Time = new DateTime(2030, 1, 2, 3, 4, 0);

        class Row
        {
            public string Item, Command, Log, Tip;
            /// <summary>
            /// Holds alternating property names and values and must have an even count, because Run
            /// reads Values[i + 1] for each name.
            /// </summary>
            public object[] Values;
        }

        // List entry, log Command column, log Error column, tool-tip fragments ('|'), dialog property/value pairs.
        static Row R(string item, string command, string log, string tip, params object[] values)
        {
            // With no pairs given, values is an empty array rather than null, so Run's property
            // loop simply does nothing.
            return new Row { Item = item, Command = command, Log = log, Tip = tip, Values = values };
        }

        static string Temp()
        {
            // Yields a new random name in the temp folder without creating the file, so download
            // targets and the 'missing' path start out absent.
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }

        // Adds the rows through the Script tab, runs them on one checked Remote communication, checks the log.
        static void Run(short port, string list, string group, Row[] rows)
        {
            Ui.Run(ui =>
            {
                // Tab 0 is Communication; the CommDialog answer is registered before the click
                // that opens the dialog.
                ui.Tab(0);
                ui.Fill<CommDialog>(d =>
                {
                    // This name is what column 1 of every log line must show.
                    Ui.Type(d, "txtName", "Display");
                    ((RadioButton)Ui.Field(d, "rdoRemote")).Checked = true;
                    Ui.Type(d, "txtIPAddress", "127.0.0.1");
                    // The port chooses the listener: 21010 for the M2 test and 21011 for the MDC
                    // test.
                    Ui.Type(d, "txtPort", port.ToString());
                });
                ui.Click("btnAddComm");
                // Selecting the root makes every Add append directly under it, in row order.
                Script.Select(ui, ui.Get<TreeView>("trvScript").Nodes[0]);
                foreach (Row r in rows)
                    Script.Add(ui, list, r.Item, f =>
                    {
                        // Walks Values two at a time, with the name at i and the value at i + 1.
                        for (int i = 0; i < r.Values.Length; i += 2)
                        {
                            PropertyInfo p = f.GetType().GetProperty((string)r.Values[i]);
                            // Enum values are assigned as they are; anything else is converted to
                            // the property's declared type, for example an int literal to whatever
                            // numeric type the dialog uses. A name the dialog lacks gives a null
                            // PropertyInfo, and SetValue then throws.
                            p.SetValue(f, r.Values[i + 1] is Enum ? r.Values[i + 1] : Convert.ChangeType(r.Values[i + 1], p.PropertyType));
                        }
                    });
                // Compares the distinct Items with the group's entries, both sorted as sets, so
                // each entry of the group needs at least one row and each row must name an entry
                // of that group.
                Assert.Equal(Script.Items(ui, list, group).OrderBy(s => s), rows.Select(r => r.Item).Distinct().OrderBy(s => s));

                // Tab 2 is Execution; the single communication is item 0, and it is checked so the
                // script runs on it.
                ui.Tab(2);
                ui.Get<CheckedListBox>("lstExecution").SetItemChecked(0, true);
                // The log reference is taken before the start so the wait below reads the live
                // list.
                ListView log = ui.Get<ListView>("lvLog");
                ui.Click("btnStartScript");
                // Waits up to 60000 ms for at least one log line per row and for Start to be
                // enabled again, which marks the end of the run.
                ui.Pump(() => log.Items.Count >= rows.Length && ui.Get<Button>("btnStartScript").Enabled, 60000);
                ui.AssertAnswered();
                ListViewItem[] items = log.Items.Cast<ListViewItem>().ToArray();
                // SubItems 2 and 3 are the Command and Error columns, joined as 'command: error'
                // so a failure shows both; the sequence compare also fails on extra or missing
                // lines.
                Assert.Equal(rows.Select(r => r.Command + ": " + r.Log), items.Select(i => i.SubItems[2].Text + ": " + i.SubItems[3].Text));
                for (int i = 0; i < rows.Length; i++)
                {
                    // Column 0 must parse as a date and time; Parse throws otherwise.
                    DateTime.Parse(items[i].Text);
                    Assert.Equal("Display", items[i].SubItems[1].Text);
                    // Green only for 'OK' or 'NO_ERROR', the MDC Set Configuration result; every
                    // other error text must be pink.
                    Assert.Equal(rows[i].Log == "OK" || rows[i].Log == "NO_ERROR" ? Color.LightGreen : Color.LightPink, items[i].BackColor);
                    // A null Tip yields one empty fragment, which every tool tip contains;
                    // 'Message: m1|ID: 1' needs both pieces present.
                    foreach (string tip in (rows[i].Tip ?? "").Split('|'))
                        Assert.True(items[i].ToolTipText.Contains(tip), rows[i].Command + " tool-tip lacks \"" + tip + "\":\n" + items[i].ToolTipText);
                }
            });
        }

        [Fact]
        public void EveryM2CommandWorksOnTheDisplay()
        {
            // source holds Bytes, saved receives the Get File download, and missing is never
            // written, so the file-based Send RTD cannot open it.
            string source = Temp(), saved = Temp(), missing = Temp();
            File.WriteAllBytes(source, Bytes);
            // Rows walk the display's state. a.dat is sent, fetched, renamed to b.dat and deleted,
            // so the second delete gets NotFound. m1 and m2 get playlist IDs 1 and 2, and once m1
            // is removed, moving ID 1 fails. Broadcast addresses 7 and 9 are enabled and 7 is
            // disabled, leaving only 9.
            Run(21010, "lstvCommands", "M2 Commands", new[]
            {
                R("Send File", "M2 Send File", "OK", "Destination: a.dat", "FilePath", source, "DestinationPath", "a.dat", "Compress", false),
                R("Get File", "M2 Get File", "OK", "File name: a.dat", "filename", "a.dat", "savefilename", saved, "compress", false),
                R("Rename File", "M2 Rename File", "OK", "New file name: b.dat", "oldfilename", "a.dat", "newfilename", "b.dat"),
                R("Delete File", "M2 Delete File", "OK", "File name: b.dat", "filename", "b.dat"),
                R("Delete File", "M2 Delete File", NotFound, "File name: b.dat", "filename", "b.dat"),
                R("Insert Message to Playlist", "M2 Insert Msg To Playlist", "OK", "Message: m1|ID: 1", "messagename", "m1"),
                R("Insert Message to Playlist", "M2 Insert Msg To Playlist", "OK", "Message: m2|ID: 2", "messagename", "m2"),
                R("Get Running Message", "M2 Get Running Message", "OK", "Message: m1"),
                R("Move Playlist Entry", "M2 Move Playlist Entry", "OK", "Destination index: 1\nID: 2", "messagename", "m2", "sourceindex", 2, "destinationindex", 1),
                R("Remove Message from Playlist", "M2 Remove Msg From Playlist", "OK", "ID: 1", "messagename", "m1", "PlaylistID", 1, "autodelete", false),
                R("Get Running Message", "M2 Get Running Message", "OK", "Message: No messages running"),
                R("Move Playlist Entry", "M2 Move Playlist Entry", NotFound, "ID: 1", "messagename", "m1", "sourceindex", 1, "destinationindex", 0),
                R("Select Frame", "M2 Select Frame", "OK", "Frame number: 3", "messagename", "m2", "framenumber", 3, "clearplaylist", false),
                R("Set Dimming", "M2 Set Dimming", "OK", "Dimming type: Manual\nDimming level: 42", "dimmingtype", 1, "dimminglevel", 42),
                R("Send RTD", "M2 Send RTD", "OK", "Length: 5|Data: hello", "offset", 0, "length", 5, "data", "hello"),
                R("Send RTD", "M2 Send RTD", "Unable to open file", "File Path: " + missing, "offset", 0, "length", 5, "RTDType", RTDDataType.FILE, "RTDDataFilePath", missing),
                R("Run Schedule", "M2 Run Schedule", "OK", "Schedule: s1", "schedulename", "s1"),
                R("Set Time", "M2 Set Time", "OK", "Time: " + Time, "Time", Time, "UseCurrentTime", false),
                R("Get Status", "M2 Get Status", "OK", "Free Volatile Memory: " + string.Format("{0:0,0}", 65536 - 5)
                    + "|Brightness: 42\nDimming Type: Manual|Current Message: m2\nCurrent Message ID: 2\nCurrent Frame: 3\nCurrent Schedule: s1\nDate time: " + Time.ToUniversalTime() + "\n"),
                R("Stop Schedule", "M2 Stop Schedule", "OK", "Auto delete: False", "autodelete", false),
                R("Blank Display", "M2 Blank Display", "OK", "Address: 1"),
                R("Get Status", "M2 Get Status", "OK", "Current Message: \n|Current Schedule: \n"),
                R("Authentication", "M2 Authenticate", "OK", "Access timeout: 30\nPassword: ********", "password", "secret", "timeout", 30),
                R("Close Authentication", "M2 Close Authentication", "OK", "Address: 1"),
                R("Set Display Mode", "M2 Set Display Mode", "OK", "Mode: Defrag\nPattern: All On", "displaymode", DisplayMode.MODE_DEFRAG, "testpattern", M2DisplayTestPattern.TEST_ALL_ON, "Retries", 1),
                R("Set Baud Rate", "M2 Set Baud Rate", "OK", "Baud rate: 19200\nApply rate: True", "BaudRate", 19200, "ApplyBaudRate", true),
                R("Enable Broadcast Address", "M2 Enable Broadcast Address", "OK", "Broadcast address: 7", "Broadcast", 7),
                R("Enable Broadcast Address", "M2 Enable Broadcast Address", "OK", "Broadcast address: 9", "Broadcast", 9),
                R("Disable Broadcast Address", "M2 Disable Broadcast Address", "OK", "Broadcast address: 7", "Broadcast", 7),
                R("Get Enabled Broadcast...", "M2 Get Enabled Broadcast Addresses", "OK", "Broadcast addresses: 9"),
                R("Device Bootload", "M2 Device Bootload", "OK", "Option: 1\nDevice address: 2\nFile name: " + source, "Filename", source, "Option", 1, "DeviceAddress", 2),
                R("Discovery", "Discovery", "OK", "127.0.0.1:21010/1 - Display32x96Monochrome(Display 1)", "Port", 21010, "Timeout", 500, "Scopes", "all"),
                R("Reset Display", "M2 Reset Display", "OK", "Clear memory: 1", "clearmemory", 1, "retries", 1),
                R("Move Playlist Entry", "M2 Move Playlist Entry", NotFound, "ID: 2", "messagename", "m2", "sourceindex", 2, "destinationindex", 0),
            });
            // The Get File download must equal the bytes that Send File uploaded.
            Assert.Equal(Bytes, File.ReadAllBytes(saved));
        }

        [Fact]
        public void EveryMdcCommandWorksOnTheDisplay()
        {
            // name is source's bare file name, which is the graphic's name in the list and in Get
            // and Remove Graphic.
            string source = Temp(), saved = Temp(), graphic = Temp(), missing = Temp(), name = Path.GetFileName(source);
            File.WriteAllBytes(source, Bytes);
            // msg1 and msg2 are sent and msg1 is removed, so a later Get Message on it fails and
            // the list shows only msg2. After Set Software Address 2, Get Status on address 1 gets
            // no response, and the later rows name address 2.
            Run(21011, "lstvMDC", "MDC Commands", new[]
            {
                R("Send Message", "MDC Send Message", "OK", "Destination: msg1", "FileName", source, "Destination", "msg1"),
                R("Send Message", "MDC Send Message", "OK", "Destination: msg2", "FileName", source, "Destination", "msg2"),
                R("Get Message List", "MDC Get Message List", "OK", "Messages: msg1, msg2"),
                R("Get Message", "MDC Get Message", "OK", "Message: msg1", "MessageName", "msg1", "FileName", saved),
                R("Run Message", "MDC Run Message", "OK", "Message: msg1\nRun times: 2", "Message", "msg1", "Runtimes", 2, "RunImmediately", true),
                R("Set Default Message", "MDC Set Default Message", "OK", "Message: msg2", "MessageName", "msg2"),
                R("Get Status", "MDC Get Status", "OK", "Messages running: True|Default message: msg2\nCurrent message: msg1"),
                R("Stop Message", "MDC Stop Message", "OK", "Message: msg1", "MessageName", "msg1"),
                R("Remove Message", "MDC Remove Message", "OK", "Message: msg1", "MessageName", "msg1"),
                R("Get Message", "MDC Get Message", NotFound, "Message: msg1", "MessageName", "msg1", "FileName", missing),
                R("Get Message List", "MDC Get Message List", "OK", "Messages: msg2"),
                R("Send Graphic", "MDC Send Graphic", "OK", "Height: 32\nWidth: 96\nDisplay color: RGB", "GraphicName", source, "GraphicWidth", 96, "GraphicHeight", 32, "ColorTechnology", DisplayColor.COLORTECH_RGB),
                R("Get Graphic List", "MDC Get Graphic List", "OK", "Graphics: " + name),
                R("Get Graphic", "MDC Get Graphic", "OK", "Graphic: " + name, "GraphicName", name, "GraphicWidth", 96, "GraphicHeight", 32, "FileName", graphic),
                R("Remove Graphic", "MDC Remove Graphic", "OK", "Graphic: " + name, "GraphicName", name),
                R("Get Graphic List", "MDC Get Graphic List", "OK", "Graphics: No graphics found"),
                R("Send Schedule", "MDC Send Schedule", "OK", "Mode: Normal", "ScheduleName", source),
                R("Add To Schedule", "MDC Add To Schedule", "OK", "Message name: msg2", "MessageName", "msg2", "DateOn", Time, "DateOff", Time.AddDays(1), "Days", 127, "DimLevel", 50),
                R("Run Schedule", "MDC Run Schedule", "OK", "Option: Normal"),
                R("Get Status", "MDC Get Status", "OK", "Schedule running: True\nSchedule: " + name),
                R("Stop Schedule", "MDC Stop Schedule", "OK", "Address: 1"),
                R("Set Configuration", "MDC Set Configuration", "NO_ERROR", "Display name: Lobby", "DisplayName", "Lobby", "Param1", 5, "Param2", 6, "Param3", 7,
                    "DisplayColor", DisplayColor.COLORTECH_TRICOLOR, "Protocol", Com2Protocol.Com2Protocol_DataView, "Com2Param", 8, "Retries", 1),
                R("Set Dimming", "MDC Set Dimming", "OK", "Dimming type: Manual\nDimming level: 55", "Type", DimmingType.DIM_MANUAL, "DimmingLevel", 55),
                R("Set Serial Number", "MDC Set Serial Number", "OK", "Serial number: 12345", "SerialNumber", 12345),
                R("Set Temperature Offset", "MDC Set Temperature Offset", "OK", "Offset: -3", "TemperatureOffset", -3),
                R("Set Line Frequency Mode", "MDC Set Line Freq Mode", "OK", "Mode: LineFrequencyMode_60Hz", "LineFrequency", LineFrequencyMode.LineFrequencyMode_60Hz),
                R("Set Time", "MDC Set Time", "OK", "Time: " + Time, "Time", Time, "UseCurrentTime", false),
                R("Run Message", "MDC Run Message", "OK", "Message: msg2", "Message", "msg2"),
                R("Blank Display", "MDC Blank Display", "OK", "Address: 1"),
                R("Erase Firmware", "MDC Erase Firmware", "OK", "Address: 1"),
                R("Get Status", "MDC Get Status", "OK", "Description: Lobby\nFirmware: 0.0|Param 1: 5\nParam 2: 6\nParam 3: 7\nDisplay color: Tricolor\nCurrent time: " + Time
                    + "|Clock mode: 60hz|Error flags: 1\nSerial number: 12345\nCom 2 Protocol: DataView\nCom 2 Param: 8|Temperature offset: -3\nDimming type: Manual\nDimming level: 55"
                    + "\nMessages running: False\nSchedule running: False"),
                R("Set Counter", "MDC Set Counter", "INVALID START/END VALUES", "Start value must be greater than end value",
                    "TimerID", CounterTimerID.CounterTimerID_Timer2, "Option", 2, "StartValue", 0, "EndValue", 10),
                R("Set Counter", "MDC Set Counter", "OK", "Timer: Timer 2|Start value: 0\nEnd value: 10", "TimerID", CounterTimerID.CounterTimerID_Timer2, "Option", 1, "StartValue", 0, "EndValue", 10),
                R("Start Counter", "MDC Start Counter", "OK", "Timer ID: 2\nReset: True", "TimerID", 2, "Reset", true),
                R("Stop Counter", "MDC Stop Counter", "OK", "Timer ID: 2", "TimerID", 2),
                R("Start Counter", "MDC Start Counter", NotFound, "Timer ID: 3", "TimerID", 3),
                R("Send RTD", "MDC Send RTD", "OK", "Length: 3|Data: abc", "Offset", 0, "Length", 3, "Data", "abc"),
                R("Send RTD", "MDC Send RTD", "Unable to open file", "File Path: " + missing, "Offset", 0, "Length", 3, "RTDType", RTDDataType.FILE, "RTDDataFilePath", missing),
                R("Test Pattern", "MDC Test Pattern", "OK", "Pattern: All On", "Pattern", MdcDisplayTestPattern.MdcDisplayTestPattern_AllOn),
                R("Set Software Address", "MDC Set Software Address", "OK", "Software address: 2", "SoftwareAddress", 2),
                R("Get Status", "MDC Get Status", V15NetError.cV15NErr_NoResponse.ToString(), "Address: 1"),
                R("Reset Display", "MDC Reset Display", "OK", "Address: 2\nClear memory: True", "Address", 2, "ClearMemory", true, "Retries", 1),
                R("Get Message List", "MDC Get Message List", "OK", "Address: 2\nMessages: No messages found", "address", 2),
                R("Run Schedule", "MDC Run Schedule", NotFound, "Address: 2", "Address", 2),
                R("Get Status", "MDC Get Status", "OK", "Address: 2\nDescription: Lobby|Serial number: 12345|Schedule: \n", "address", 2),
            });
            // The Get Message download must equal what Send Message uploaded from source.
            Assert.Equal(Bytes, File.ReadAllBytes(saved));
            // The Get Graphic download must equal the uploaded graphic file.
            Assert.Equal(Bytes, File.ReadAllBytes(graphic));
            // The failed Get Message must not leave a file at its target path.
            Assert.False(File.Exists(missing));
        }
    }
}
