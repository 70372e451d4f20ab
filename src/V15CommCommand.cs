/*
 * Command objects that each send a V15NetLib request to one display address and report the outcome
 * as a Log entry through FireLog. Every Execute first checks the static
 * frmMain.cancellationPending flag and does nothing when it is set. Otherwise it calls the
 * matching V15NetworkClass method with the values stored by the constructor and properties. It
 * then builds a Log that is light green with "OK" on NO_ERROR, or light pink with the error name
 * otherwise. Small switch helpers turn V15NetLib enum values into readable text for the log
 * details. The reset and defragment commands then disconnect and poll the display with Connect and
 * Ping until it answers, the retry count runs out or cancellation is requested.
 */
using System;
using V15NetLib;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;



namespace AutomatedScriptUtility
{
    /// <summary>
    /// Reads the full status of one display and logs it as a multi-line text block; the
    /// enum-to-text helpers below exist only to build that block.
    /// </summary>
    public class M2GetStatus : Command
    {
        /// <summary>
        /// Filled through the ref argument of M2GetStatus, so it keeps whatever the last call left
        /// in it; it is formatted only when that call returns NO_ERROR.
        /// </summary>
        V15NetLib.IM2Status status;

        /// <summary>
        /// The address goes into the inherited DisplayAddress, which both the network call and
        /// every log line read.
        /// </summary>
        public M2GetStatus(Byte address) : base()
        {
            DisplayAddress = address;
        }
    
        /// <summary>
        /// Method to execute M2 Get Status Command.
        /// </summary>
        /// <param name="network"></param>
        /// <param name="iError"></param>
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            // Static flag shared with the main form; when set, the command makes no network call
            // and fires no log, so a cancelled run leaves no entry for this step.
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;

                //  execute command
                iError = network.M2GetStatus(DisplayAddress, ref status);

                // iError is a by-value parameter, so the assignment above stays inside this
                // method; the caller sees the outcome only through the fired Log. On failure the
                // detail is just the address, because status is not read then.
                Log log;

                //  log command infomation
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(), "M2 Get Status", Color.LightPink, DateTime.Now, commName,
                        "Address: " + DisplayAddress.ToString());
                else
                    log = new Log("OK", "M2 Get Status", Color.LightGreen, DateTime.Now, commName,
                        GetStatus(status));

                Thread.Sleep(1);
                // Arguments follow the order used by every command here: result text, title,
                // colour, timestamp, the CommName read at the start, then the detail text.
                FireLog(log);
            }
        }

        /// <summary>
        /// Method that generates the M2 display color technology string.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public string GetColorTech(V15NetLib.DisplayColor color)
        {
            // Values other than the three listed fall through to the return below, so they are
            // reported as "RGB" as well.
            switch (color)
            {
                case V15NetLib.DisplayColor.COLORTECH_MONOCHROME:
                    return "Monochrome";
                case V15NetLib.DisplayColor.COLORTECH_TRICOLOR:
                    return "Tricolor";
                case V15NetLib.DisplayColor.COLORTECH_RGB:
                    return "RGB";
            }

            return "RGB";
        }

        /// <summary>
        /// Method that generates the M2 dimming type string.
        /// </summary>
        /// <param name="dim"></param>
        /// <returns></returns>
        public string GetDimmingType(V15NetLib.DimmingType dim)
        {
            // Any value outside the three listed cases is shown as "Schedule".
            switch (dim)
            {
                case V15NetLib.DimmingType.DIM_AUTO:
                    return "Auto";
                case V15NetLib.DimmingType.DIM_MANUAL:
                    return "Manual";
                case V15NetLib.DimmingType.DIM_SCHEDULE:
                    return "Schedule";
            }

            return "Schedule";
        }

        /// <summary>
        /// Method that generates the M2 clock source string.
        /// </summary>
        /// <param name="clock"></param>
        /// <returns></returns>
        public string GetClockSource(V15NetLib.ClockSource clock)
        {
            // Six clock sources map to short labels; any other value falls back to "RTC".
            switch (clock)
            {
                case V15NetLib.ClockSource.CLOCK_50HZ:
                    return "50hz";
                case V15NetLib.ClockSource.CLOCK_60HZ:
                    return "60hz";
                case V15NetLib.ClockSource.CLOCK_AUTO:
                    return "Auto";
                case V15NetLib.ClockSource.CLOCK_GPS:
                    return "GPS";
                case V15NetLib.ClockSource.CLOCK_NTP:
                    return "NTP";
                case V15NetLib.ClockSource.CLOCK_RTC:
                    return "RTC";
            }

            return "RTC";
        }

        /// <summary>
        /// Method that generates the M2 dot matrix display status string.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public string GetStatus(V15NetLib.IM2Status status)
        {
            // With a null status the method returns null, and the success log then receives null
            // as its detail text.
            if (status != null)
            {

                // The offset is applied in minutes, because it fills the minutes slot of the
                // TimeSpan built below.
                short offset = status.nTimeZoneOffset;
                DateTime displayDateTime = status.dateTime;

                // One hour is added only when DST is both enabled and active; either flag alone
                // leaves the time unchanged. Example: 12:00 with both flags true and an offset of
                // -360 becomes 13:00 here and 07:00 after the next step.
                if (status.bDSTEnabled && status.bDSTActive)
                    displayDateTime = displayDateTime.Add(new TimeSpan(1, 0, 0));
                // Positive offsets add their minutes, while zero or negative ones subtract the
                // absolute value. The net effect is adding the signed offset: +120 moves the time
                // two hours forward, -300 moves it five hours back, and 0 leaves it unchanged.
                if (status.nTimeZoneOffset > 0)
                    displayDateTime = displayDateTime.Add(new TimeSpan(0, Math.Abs(offset), 0));
                else
                    displayDateTime = displayDateTime.Subtract(new TimeSpan(0, Math.Abs(offset), 0));
                // Fields are joined with "\n" in a fixed order. The raw DST flags and offset are
                // listed next to the adjusted time so the two can be compared. The "0,0" format
                // inserts group separators and forces at least two digits: 1234567 gives
                // "1,234,567" with a comma-separating culture, and 5 gives "05".
                return ("Address: "
                    + DisplayAddress.ToString() + "\n"
                    + "Description: " + status.bstrDisplayDescription + "\n"
                    + "Firmware: " + status.bstrVersion + "\n"
                    + "Width: " + status.nWidth.ToString() + "\n"
                    + "Height: " + status.nHeight.ToString() + "\n"
                    + "Color Tech: " + GetColorTech(status.eColor) + "\n"
                    + "Color Depth: " + status.lColorDepth.ToString() + "\n"
                    + "Technology: " + status.eTechnology.ToString() + "\n"
                    + "Temp Offset: " + status.nTemperatureOffset.ToString() + "\n"
                    + "Temperature: " + status.nTemperature.ToString() + "°C" + "\n"
                    + "Brightness: " + status.byBrightnessLevel.ToString() + "\n"
                    + "Dimming Type: " + GetDimmingType(status.eDimmingType) + "\n"
                    + "Free Memory: " + String.Format("{0:0,0}", status.lFreeMemory) + "\n"
                    + "Fragmented Memory: " + String.Format("{0:0,0}", status.lFragmentedMemory) + "\n"
                    + "Total Memory: " + String.Format("{0:0,0}", status.lTotalMemory) + "\n"
                    + "Free Volatile Memory: " + String.Format("{0:0,0}", status.lFreeVolatileMemory) + "\n"
                    + "Total Volatile Memory: " + String.Format("{0:0,0}", status.lTotalVolatileMemory) + "\n"
                    + "Log File Percent: " + status.byLogFilePercent.ToString() + "% \n"
                    + "Current Message: " + status.bstrCurrentMessage + "\n"
                    + "Current Message ID: " + status.lCurrentMessageID.ToString() + "\n"
                    + "Current Frame: " + status.nCurrentFrame.ToString() + "\n"
                    + "Current Schedule: " + status.bstrCurrentSchedule + "\n"
                    + "Date time: " + displayDateTime + "\n"
                    + "DST Enabled: " + status.bDSTEnabled.ToString() + "\n"
                    + "DST Active: " + status.bDSTActive.ToString() + "\n"
                    + "Time Zone Offset: " + status.nTimeZoneOffset.ToString() + "\n"
                    + "Clock Source: " + GetClockSource(status.eClockSource));
            }

            else
                return null;

        }

    }
    
    /// <summary>
    /// Inserts a named message into a display's playlist and logs every parameter together with the
    /// ID the call returns.
    /// </summary>
    class M2InsertMsgToPlaylist : Command
    {
        /// <summary>
        /// These fields hold the arguments of M2InsertMessageToPlaylist in the same order they are
        /// passed.
        /// </summary>
        InsertMessageMode mode;
        string messageName;
        byte runTimes;
        int duration;
        MessagePriority messagePriority;
        byte index;
        ActivationPriority activationPriority;
        byte owner;
        byte rotationFrequency;
    
        /// <summary>
        /// With no explicit initializer, the base parameterless constructor still runs, just as in
        /// the commands that write ": base()".
        /// </summary>
        public M2InsertMsgToPlaylist(
            Byte address,
            InsertMessageMode mode,
            string messageName,
            byte runTimes,
            int duration,
            MessagePriority messagePriority,
            byte index,
            ActivationPriority actPriority,
            byte owner,
            byte rotationFrequency)
        {

            Mode = mode;
            MessageName = messageName;
            RunTimes = runTimes;
            Duration = duration;
            MessagePriority = messagePriority;
            Index = index;
            ActivationPriority = actPriority;
            Owner = owner;
            RotationFrequency = rotationFrequency;
            // Setting order does not matter, since each setter only stores its value.
            DisplayAddress = address;
        }

        public InsertMessageMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public string MessageName
        {
            get { return messageName; }
            set { messageName = value; }
        }

        public byte RunTimes
        {
            get { return runTimes; }
            set { runTimes = value; }
        }

        public int Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        public MessagePriority MessagePriority
        {
            get { return messagePriority; }
            set { messagePriority = value; }
        }

        /// <summary>
        /// Index is sent to the display but is not included in either log text.
        /// </summary>
        public byte Index
        {
            get { return index; }
            set { index = value; }
        }

        public ActivationPriority ActivationPriority
        {
            get { return activationPriority; }
            set { activationPriority = value; }
        }

        public byte Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        public byte RotationFrequency
        {
            get { return rotationFrequency; }
            set { rotationFrequency = value; }
        }

     
        /// <summary>
        /// Method to execute M2 Insert Msg To Playlist Command.
        /// </summary>
        /// <param name="network"></param>
        /// <param name="iError"></param>
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            // Same cancellation guard as the other commands: when it is set, nothing is sent or
            // logged.
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;

                // pID is an out argument, so it is assigned once the call returns normally; that
                // is why both log branches can print it even when the call reports an error.
                int pID;

                //  execute command
                iError = network.M2InsertMessageToPlaylist(DisplayAddress, mode, messageName, runTimes, duration, messagePriority, index, activationPriority, owner, rotationFrequency, out pID);
                // The timestamp is taken after the call returns, so it marks completion rather
                // than the start of the request.
                DateTime date = DateTime.Now;

                // Both branches build identical detail text and differ only in result text and
                // colour.
                Log log;

                //  log command infomation
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(), "M2 Insert Msg To Playlist", Color.LightPink, date, commName,
                        "Address: " + DisplayAddress.ToString()
                        + "\nMode: " + GetMode()
                        + "\nMessage: " + MessageName
                        + "\nRuntimes: " + RunTimes.ToString()
                        + "\nDuration: " + Duration.ToString()
                        + "\nMessage priority: " + GetMsgPriority()
                        + "\nActivation priority: " + GetActPriority()
                        + "\nOwner: " + Owner.ToString()
                        + "\nRotation frequency: " + RotationFrequency.ToString()
                        + "\nID: " + pID.ToString());
                else
                    log = new Log("OK", "M2 Insert Msg To Playlist", Color.LightGreen, date, commName,
                        "Address: " + DisplayAddress.ToString()
                        + "\nMode: " + GetMode()
                        + "\nMessage: " + MessageName
                        + "\nRuntimes: " + RunTimes.ToString()
                        + "\nDuration: " + Duration.ToString()
                        + "\nMessage priority: " + GetMsgPriority()
                        + "\nActivation priority: " + GetActPriority()
                        + "\nOwner: " + Owner.ToString()
                        + "\nRotation frequency: " + RotationFrequency.ToString()
                        + "\nID: " + pID.ToString());

                // Exactly one log is fired per executed insert, whether it succeeded or failed.
                FireLog(log);
            }
        }

        /// <summary>
        /// Method that generates the M2 dot matrix display command mode string.
        /// </summary>
        /// <returns></returns>
        public string GetMode()
        {
            // Three insert modes get labels; any other value yields an empty string, so the log
            // line reads "Mode: " with nothing after it.
            switch (Mode)
            {
                case InsertMessageMode.MODE_AUTO_DELETE:
                    return "Auto Delete";
                case InsertMessageMode.MODE_LOG_MESSAGE:
                    return "Log";
                case InsertMessageMode.MODE_NORMAL:
                    return "Normal";
            }

            return "";
        }

        /// <summary>
        /// Method that generates the M2 dot matrix display command message priority string.
        /// </summary>
        /// <returns></returns>
        public string GetMsgPriority()
        {
            // Only the high and low priorities are named; other values produce an empty string in
            // the log.
            switch (MessagePriority)
            {
                case MessagePriority.MSG_HIGH:
                    return "High";
                case MessagePriority.MSG_LOW:
                    return "Low";
            }

            return "";
        }

        /// <summary>
        /// Method that generates the M2 dot matrix display command activation priority string.
        /// </summary>
        /// <returns></returns>
        public string GetActPriority()
        {
            // Four activation priorities are named; any other value becomes an empty string.
            switch (ActivationPriority)
            {
                case ActivationPriority.ACT_APPEND:
                    return "Append";
                case ActivationPriority.ACT_HIGH:
                    return "High";
                case ActivationPriority.ACT_IMMEDIATE:
                    return "Immediate";
                case ActivationPriority.ACT_NORMAL:
                    return "Normal";
            }

            return "";
        }
    }

    /// <summary>
    /// Moves a playlist entry, identified by message name and ID, to a new index and logs the
    /// request.
    /// </summary>
    class M2MovePlaylistEntry : Command
    {
        string messageName;
        byte destinationIndex;
        /// <summary>
        /// Passed to the call alongside the message name and also echoed as "ID" in the log.
        /// </summary>
        int plID;
    
        public string MessageName
        {
            get { return messageName; }
            set { messageName = value; }
        }

        public byte DestinationIndex
        {
            get { return destinationIndex; }
            set { destinationIndex = value; }
        }

        public int ID
        {
            get { return plID; }
            set { plID = value; }
        }

        /// <summary>
        /// All four values are kept as properties, and Execute reads them through those properties.
        /// </summary>
        public M2MovePlaylistEntry(Byte address, string messageName, byte destinationIndex, int plID) : base()
        {
            DisplayAddress = address;
            MessageName = messageName;
            DestinationIndex = destinationIndex;
            ID = plID;
        }
        
        /// <summary>
        /// Method to execute M2 Move Playlist Entry Command.
        /// </summary>
        /// <param name="network"></param>
        /// <param name="iError"></param>
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            // When cancellation is pending, the move is skipped silently.
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;

                //  execute command
                iError = network.M2MovePlaylistEntry(DisplayAddress, MessageName, DestinationIndex, ID);
                // Captured after the call so the log time reflects when the reply came back.
                DateTime date = DateTime.Now;

                // Success and failure logs carry the same four detail lines; only the result text
                // and colour change.
                Log log;

                //  log command infomation
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(), "M2 Move Playlist Entry", Color.LightPink, date, commName,
                        "Address: " + DisplayAddress.ToString()
                        + "\nMessage: " + MessageName
                        + "\nDestination index: " + DestinationIndex.ToString()
                        + "\nID: " + ID.ToString());
                else
                    log = new Log("OK", "M2 Move Playlist Entry", Color.LightGreen, date, commName,
                        "Address: " + DisplayAddress.ToString()
                        + "\nMessage: " + MessageName
                        + "\nDestination index: " + DestinationIndex.ToString()
                        + "\nID: " + ID.ToString());

                FireLog(log);
            }
        }
    }

    /// <summary>
    /// Removes a message from a display's playlist and logs the name, ID and auto-delete flag.
    /// </summary>
    class M2RemoveMessageFromPlaylist : Command
    {
        string messageName;
        int plID;
        /// <summary>
        /// Forwarded unchanged to M2RemoveMessageFromPlaylist and printed as True or False in the
        /// log.
        /// </summary>
        bool autoDelete;
    
        public string MessageName
        {
            get { return messageName; }
            set { messageName = value; }
        }

        public int ID
        {
            get { return plID; }
            set { plID = value; }
        }

        public bool AutoDelete
        {
            get { return autoDelete; }
            set { autoDelete = value; }
        }

        /// <summary>
        /// Stores the address and the three removal arguments for a later Execute.
        /// </summary>
        public M2RemoveMessageFromPlaylist(Byte address, string messageName, int plID, bool autoDelete) : base()
        {
            DisplayAddress = address;
            MessageName = messageName;
            ID = plID;
            AutoDelete = autoDelete;
        }

        /// <summary>
        /// Method to execute M2 Remove Message From Playlist Command.
        /// </summary>
        /// <param name="network"></param>
        /// <param name="iError"></param>
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            // When cancellation is pending, nothing is removed and no log is written.
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;

                //  execute command
                iError = network.M2RemoveMessageFromPlaylist(DisplayAddress, MessageName, ID, AutoDelete);
                // The time is taken after the network call so it reflects completion.
                DateTime date = DateTime.Now;

                Log log;

                //  log command infomation
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(), "M2 Remove Msg From Playlist", Color.LightPink, date, commName,
                        "Address: " + DisplayAddress.ToString()
                        + "\nMessage: " + MessageName
                        + "\nID: " + ID.ToString()
                        + "\nAuto delete: " + AutoDelete.ToString());
                else
                    log = new Log("OK", "M2 Remove Msg From Playlist", Color.LightGreen, date, commName,
                        "Address: " + DisplayAddress.ToString()
                        + "\nMessage: " + MessageName
                        + "\nID: " + ID.ToString()
                        + "\nAuto delete: " + AutoDelete.ToString());

                // One log entry per executed removal, in either outcome.
                FireLog(log);
            }
        }
    }
    
    /// <summary>
    /// Renames a file on a display and logs the old and new names.
    /// </summary>
    public class M2RenameFile : Command
    {
        string oldFileName;
        string newFileName;
       
        public string OldFileName
		{
		    get { return oldFileName;}
		    set { oldFileName = value;}
		}

        public string NewFileName
		{
		    get { return newFileName;}
		    set { newFileName = value;}
		}

        /// <summary>
        /// Both names are stored as given; no path handling is done here.
        /// </summary>
        public M2RenameFile(Byte address,
                            string oldFileName,
                            string newFileName) : base()
        {
            DisplayAddress = address;
            OldFileName = oldFileName;
            NewFileName = newFileName;
        }

        /// <summary>
        /// Method to execute M2 Rename Command.
        /// </summary>
        /// <param name="network"></param>
        /// <param name="iError"></param>
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            // When cancellation is pending, the rename is skipped without a log entry.
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;

                //  execute command
                iError = network.M2RenameFile(DisplayAddress, OldFileName, NewFileName);
                // The timestamp follows the network call.
                DateTime date = DateTime.Now;

                // The detail text is the same for success and failure: the address plus both file
                // names.
                Log log;

                //  log command infomation
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(),
                                  "M2 Rename File",
                                  Color.LightPink,
                                  date,
                                  commName,
                                  "Address: " + DisplayAddress.ToString()
                                  + "\nOld file name: " + OldFileName
                                  + "\nNew file name: " + NewFileName);
                else
                    log = new Log("OK",
                                  "M2 Rename File",
                                  Color.LightGreen,
                                  date,
                                  commName,
                                  "Address: " + DisplayAddress.ToString()
                                  + "\nOld file name: " + OldFileName
                                  + "\nNew file name: " + NewFileName);

                // Fired after either branch, so every executed rename leaves exactly one entry.
                FireLog(log);
            }
        }
    }
    
    /// <summary>
    /// Resets a display, logs the result, then drops the connection and waits for the display to
    /// answer a Ping again.
    /// </summary>
    public class M2ResetDisplay : Command
    {
        /// <summary>
        /// A byte forwarded as the clear-memory argument; the log prints its numeric value.
        /// </summary>
        byte clearMemory;
        /// <summary>
        /// Caps the reconnect attempts made after the reset; with 0 the loop never runs and the
        /// network stays disconnected.
        /// </summary>
        ushort retries;
       
        public byte ClearMemory
		{
		    get { return clearMemory;}
		    set { clearMemory = value;}
		}

        public ushort Retries
		{
		    get { return retries;}
		    set { retries = value;}
		}

        /// <summary>
        /// Stores the address, clear-memory value and retry limit for Execute.
        /// </summary>
        public M2ResetDisplay(Byte address, byte clearMemory, ushort retries) : base()
        {
            DisplayAddress = address;
            ClearMemory = clearMemory;
            Retries = retries;
        }

        /// <summary>
        /// Method to execute M2 Reset Display Command.
        /// </summary>
        /// <param name="network"></param>
        /// <param name="iError"></param>
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            // If cancellation is already pending, neither the reset nor the reconnect loop runs.
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;

                //  execute command
                iError = network.M2ResetDisplay(DisplayAddress, false, ClearMemory);
                // In the call above, the second argument to M2ResetDisplay is fixed at false; only
                // ClearMemory comes from this command.
                DateTime date = DateTime.Now;

                // Both branches log the address and the clear-memory value; only result text and
                // colour differ.
                Log log;

                //  log command infomation
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(),
                                  "M2 Reset Display",
                                  Color.LightPink,
                                  date,
                                  commName,
                                  "Address: " + DisplayAddress.ToString()
                                  + "\nClear memory: " + ClearMemory.ToString());
                else
                    log = new Log("OK",
                                  "M2 Reset Display",
                                  Color.LightGreen,
                                  date,
                                  commName,
                                  "Address: " + DisplayAddress.ToString()
                                  + "\nClear memory: " + ClearMemory.ToString());

                // The reset result is logged before the reconnect loop, so it appears even if
                // waiting for the display takes a long time.
                FireLog(log);

                // Disconnecting first ensures that each attempt below starts with a fresh Connect.
                network.Disconnect();

                // Counts finished attempts; the loop stops when it reaches Retries.
                int i = 0;
                // Required by the ref parameter of Ping; only the returned error code decides
                // success.
                int mockAddress = 0;
                bool connected = false;
                // Continues until a Ping succeeds, the retry limit is used up or cancellation is
                // requested. Example: with Retries = 3 and a silent display, three attempts run
                // with about 9 seconds of sleeping in total.
                while (!connected && i < Retries && !frmMain.cancellationPending)
                {
                    // Connect's result is overwritten by Ping's on the next line, so only the Ping
                    // outcome counts.
                    iError = network.Connect();
                    iError = network.Ping(DisplayAddress, ref mockAddress);

                    // A successful Ping ends the loop and leaves the connection open for the
                    // following commands.
                    if (iError == V15NetError.NO_ERROR)
                    {
                        connected = true;
                        break;
                    }
                    // A failed attempt disconnects before sleeping, so the next Connect starts
                    // from a clean state.
                    network.Disconnect();
                    // Fixed 3-second pause between attempts, during which cancellation is not
                    // checked.
                    Thread.Sleep(3000);
                    i++;
                }
            }
        }
    }
 
    /// <summary>
    /// Tells a display to run a named schedule and logs the name.
    /// </summary>
    public class M2RunSchedule : Command
    {
        string scheduleName;
       
        public string ScheduleName
		{
		    get { return scheduleName;}
		    set { scheduleName = value;}
		}

        /// <summary>
        /// Stores the address and schedule name for Execute.
        /// </summary>
        public M2RunSchedule(Byte address, string scheduleName) : base()
        {
            DisplayAddress = address;
            ScheduleName = scheduleName;
        }

        /// <summary>
        /// Method to execute M2 Run Schedule Command.
        /// </summary>
        /// <param name="network"></param>
        /// <param name="iError"></param>
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            // Skipped without logging while cancellation is pending.
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;

                //  execute command
                iError = network.M2RunSchedule(DisplayAddress, ScheduleName);
                // The time is taken after the call completes.
                DateTime date = DateTime.Now;

                // Identical details in both branches: the address and the schedule name.
                Log log;

                //  log command infomation
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(),
                                  "M2 Run Schedule",
                                  Color.LightPink,
                                  date,
                                  commName,
                                  "Address: " + DisplayAddress.ToString()
                                  + "\nSchedule: " + ScheduleName);
                else
                    log = new Log("OK",
                                  "M2 Run Schedule",
                                  Color.LightGreen,
                                  date,
                                  commName,
                                  "Address: " + DisplayAddress.ToString()
                                  + "\nSchedule: " + ScheduleName);

                // One entry per executed request.
                FireLog(log);
            }
        }
    }

    /// <summary>
    /// Selects a frame of a named message on a display, optionally clearing the playlist, and logs
    /// the arguments.
    /// </summary>
    public class M2SelectFrame : Command
    {
        short frameNumber;
        bool clearPlaylist;
        string messageName;
       
        public short FrameNumber
		{
		    get { return frameNumber;}
		    set { frameNumber = value;}
		}

        public string MessageName
		{
		    get { return messageName;}
		    set { messageName = value;}
		}

        public bool ClearPlaylist
		{
		    get { return clearPlaylist;}
		    set { clearPlaylist = value;}
		}

        /// <summary>
        /// Constructor parameters arrive in the same order as the network call's arguments.
        /// </summary>
        public M2SelectFrame(Byte address, short frameNumber, bool clearPlaylist, string messageName) : base()
        {
            DisplayAddress = address;
            FrameNumber = frameNumber;
            MessageName = messageName;
            ClearPlaylist = clearPlaylist;
        }

        /// <summary>
        /// Method to execute M2 Select Frame Command.
        /// </summary>
        /// <param name="network"></param>
        /// <param name="iError"></param>
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            // No request and no log while cancellation is pending.
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;

                //  execute command
                iError = network.M2SelectFrame(DisplayAddress, FrameNumber, ClearPlaylist, MessageName);
                // Timestamp taken once the call has returned.
                DateTime date = DateTime.Now;

                // Both branches log frame number, clear-playlist flag and message name; only
                // result text and colour differ.
                Log log;

                //  log command infomation
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(),
                                  "M2 Select Frame",
                                  Color.LightPink,
                                  date,
                                  commName,
                                  "Address: " + DisplayAddress.ToString()
                                  + "\nFrame number: " + FrameNumber.ToString()
                                  + "\nClear playlist: " + ClearPlaylist.ToString()
                                  + "\nMessage name: " + MessageName);
                else
                    log = new Log("OK",
                                  "M2 Select Frame",
                                  Color.LightGreen,
                                  date,
                                  commName,
                                  "Address: " + DisplayAddress.ToString()
                                  + "\nFrame number: " + FrameNumber.ToString()
                                  + "\nClear playlist: " + ClearPlaylist.ToString()
                                  + "\nMessage name: " + MessageName);

                // Fired for both outcomes.
                FireLog(log);
            }
        }
    }

    /// <summary>
    /// Uploads a local file to a display path and logs the file name, destination and compression
    /// flag.
    /// </summary>
    public class M2SendFile : Command
    {
        DateTime time;
        bool compress;
        /// <summary>
        /// A local path that is read in full at execute time; DestinationPath is where the display
        /// stores the file.
        /// </summary>
        string actualFileName;
        string destinationPath;

        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }

        public bool Compress
        {
            get { return compress; }
            set { compress = value; }
        }

        public string ActualFileName
        {
            get { return actualFileName; }
            set { actualFileName = value; }
        }

        public string DestinationPath
        {
            get { return destinationPath; }
            set { destinationPath = value; }
        }

        /// <summary>
        /// Stores the address, local path, destination and compression flag.
        /// </summary>
        public M2SendFile(Byte address, string actualFileName, string destinationPath, bool compress) : base()
        {
            DisplayAddress = address;
            ActualFileName = actualFileName;
            Compress = compress;
            DestinationPath = destinationPath;
        }
 
        /// <summary>
        /// Method to execute M2 Send File Command.
        /// </summary>
        /// <param name="network"></param>
        /// <param name="iError"></param>
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            // Read before the cancellation check; when cancelled, the value is simply not used.
            string commName = CommName;

            if (!frmMain.cancellationPending)
            {
                Log log;

                // The try covers reading the file, the network call and FileInfo, so any exception
                // from these, not only a read failure, ends in the "Unable to open file" log.
                try
                {
                    //  execute command
                    object objfile = System.IO.File.ReadAllBytes(ActualFileName);
                    // The whole file is loaded into memory and passed as a boxed byte array
                    // together with the current local time.
                    iError = network.M2SendFile(DisplayAddress, DestinationPath, DateTime.Now, objfile, Compress);
                    DateTime date = DateTime.Now;

                    // Used only for its Name, so the log shows the file name without its folder;
                    // for example, folder\msg.txt is logged as msg.txt.
                    FileInfo info = new FileInfo(ActualFileName);

                    //  log command infomation
                    if (iError != V15NetError.NO_ERROR)
                        log = new Log(iError.ToString(), "M2 Send File", Color.LightPink, date, commName,
                        "Address: " + DisplayAddress.ToString()
                            + "\nFile name: " + info.Name
                            + "\nDestination: " + DestinationPath
                            + "\nCompressed: " + Compress.ToString());
                    else
                        log = new Log("OK", "M2 Send File", Color.LightGreen, date, commName,
                        "Address: " + DisplayAddress.ToString()
                            + "\nFile name: " + info.Name
                            + "\nDestination: " + DestinationPath
                            + "\nCompressed: " + Compress.ToString());
                }
                catch (Exception)
                {
                    // The failure entry shows the full local path and omits the destination,
                    // unlike the entries built in the try.
                    log = new Log("Unable to open file", "M2 Send File", Color.LightPink,
                            DateTime.Now, CommName, "Address: " + DisplayAddress.ToString()
                            + "\nFile name: " + ActualFileName
                            + "\nCompressed: " + Compress.ToString());
                }
                // Reached after either the try or the catch, so every executed send fires exactly
                // one log.
                FireLog(log);
            }
        }
    }

    /// <summary>
    /// Sends real-time data text to a display at a given offset and length, taken either from Data
    /// or from a file's contents.
    /// </summary>
    public class M2SendRTD : Command
    {
        short offset;
        short length;
        bool updateDisplay;
        string data;
     
        public short Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public short Length
        {
            get { return length; }
            set { length = value; }
        }

        public bool UpdateDisplay
        {
            get { return updateDisplay; }
            set { updateDisplay = value; }
        }

        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Read only when RTDType is FILE.
        /// </summary>
        public string DataFilePath { get; set; }
        /// <summary>
        /// Chooses between sending Data directly and sending the contents of DataFilePath.
        /// </summary>
        public RTDDataType RTDType { get; set; }
       
        /// <summary>
        /// Stores every value; Data and DataFilePath are both kept whichever type is chosen.
        /// </summary>
        public M2SendRTD(RTDDataType type, Byte address, short offset, short length, bool updateDisplay, string data, string filePath) : base()
        {
            DisplayAddress = address;
            Offset = offset;
            Length = length;
            UpdateDisplay = updateDisplay;            
            Data = data;

            RTDType = type;
            DataFilePath = filePath;
        }
        
        /// <summary>
        /// Method to execute M2 Send RTD Command.
        /// </summary>
        /// <param name="network"></param>
        /// <param name="iError"></param>
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            // No read, send or log happens while cancellation is pending.
            if (!frmMain.cancellationPending)
            {
                string dataString = null;
                // The log shows at most 200 characters of Data followed by "..."; a 250-character
                // string is logged as 203 characters. The full string is still what gets sent in
                // TEXT mode.
                if (data.Length > 200)
                {
                    dataString = data.Substring(0, 200);
                    dataString += "...";
                }
                else
                {
                    dataString = data;
                }
                
                // Captured once so that the early-return log and the final log use the same name.
                string commName = CommName;

                //  execute command
                if (RTDType == RTDDataType.TEXT)
                {
                    // TEXT mode sends Data exactly as stored.
                    iError = network.M2SendRTD(DisplayAddress, Offset, Length, UpdateDisplay, Data);
                }
                else if (RTDType == RTDDataType.FILE)
                {
                    string text;
                    try
                    {
                        // FILE mode reads the whole file and decodes it with Encoding.Default;
                        // Data is not sent, although the log still shows it.
                        text = System.Text.Encoding.Default.GetString(System.IO.File.ReadAllBytes(DataFilePath));
                    }
                    catch (Exception)
                    {
                        // A read failure fires its own log and returns at once, so no network call
                        // and no second log happen.
                        FireLog(new Log("Unable to open file", "M2 Send RTD", Color.LightPink, DateTime.Now, commName,
                            "Address: " + DisplayAddress.ToString() + Environment.NewLine + "File Path: " + DataFilePath));
                        return;
                    }
                    iError = network.M2SendRTD(DisplayAddress, Offset, Length, UpdateDisplay, text);
                }
                // If RTDType is neither TEXT nor FILE, no call is made and iError still holds the
                // value passed in, which then decides the log colour.
                DateTime date = DateTime.Now;

                // Both branches list the truncated Data, the file path and the type, whichever
                // mode was used.
                Log log;

                //  log command infomation
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(), "M2 Send RTD", Color.LightPink, date, commName,
                         "Address: " + DisplayAddress.ToString()
                         + "\nOffset: " + Offset.ToString()
                         + "\nLength: " + Length.ToString()
                         + "\nUpdate display: " + UpdateDisplay.ToString()
                         + "\nData: " + dataString
                         + Environment.NewLine + "File Path: " + DataFilePath
                         + Environment.NewLine + "RTD Type: " + RTDType.ToString());
                else
                    log = new Log("OK", "M2 Send RTD", Color.LightGreen, date, commName,
                        "Address: " + DisplayAddress.ToString()
                        + "\nOffset: " + Offset.ToString()
                        + "\nLength: " + Length.ToString()
                        + "\nUpdate display: " + UpdateDisplay.ToString()
                        + "\nData: " + dataString
                        + Environment.NewLine + "File Path: " + DataFilePath
                        + Environment.NewLine + "RTD Type: " + RTDType.ToString());

                // One final entry per send that got past the file read.
                FireLog(log);
            }
        }
    }

    /// <summary>
    /// Sets how a display dims and the dimming level, and logs both.
    /// </summary>
    public class M2SetDimming : Command
    {
        DimmingType dimmingType;
        /// <summary>
        /// Sent unchanged as a short; no range check is made here.
        /// </summary>
        short dimmingLevel;
      
        public short DimmingLevel
        {
            get { return dimmingLevel; }
            set { dimmingLevel = value; }
        }

        public V15NetLib.DimmingType DimmingType
        {
            get { return dimmingType; }
            set { dimmingType = value; }
        }

        /// <summary>
        /// Stores the address, dimming type and level for Execute.
        /// </summary>
        public M2SetDimming(
            byte address,
            V15NetLib.DimmingType dimmingType,
            short dimmingLevel) : base()
        {
            DisplayAddress = address;
            DimmingLevel = dimmingLevel;
            DimmingType = dimmingType;
        }

        /// <summary>
        /// Method to execute M2 Set Dimming Command.
        /// </summary>
        /// <param name="network"></param>
        /// <param name="iError"></param>
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            // Skipped silently when cancellation is pending.
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;

                //  execute command
                iError = network.M2SetDimming(DisplayAddress, DimmingType, DimmingLevel);
                // Timestamp follows the call.
                DateTime date = DateTime.Now;

                // Success and failure logs share the same detail lines.
                Log log;

                //  log command infomation
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(), "M2 Set Dimming", Color.LightPink, date, commName,
                        "Address: " + DisplayAddress.ToString()
                        + "\nDimming type: " + GetDimmingType()
                        + "\nDimming level: " + DimmingLevel.ToString());
                else
                    log = new Log("OK", "M2 Set Dimming", Color.LightGreen, date, commName,
                        "Address: " + DisplayAddress.ToString()
                        + "\nDimming type: " + GetDimmingType()
                        + "\nDimming level: " + DimmingLevel.ToString());

                // Fired in either outcome.
                FireLog(log);
            }
        }

        /// <summary>
        /// Method that generates the M2 dot matrix display command dimming type string.
        /// </summary>
        /// <returns></returns>
        public string GetDimmingType()
        {
            // Values outside the three cases are reported as "Manual" here, while
            // M2GetStatus.GetDimmingType falls back to "Schedule".
            switch (DimmingType)
            {
                case DimmingType.DIM_AUTO:
                    return "Auto";
                case DimmingType.DIM_MANUAL:
                    return "Manual";
                case DimmingType.DIM_SCHEDULE:
                    return "Schedule";
            }

            return "Manual";
        }
    }

    /// <summary>
    /// Switches a display's mode and test pattern, and after a defragment request waits for the
    /// display to answer again.
    /// </summary>
    public class M2SetDisplayMode : Command
    {
        DisplayMode mode;
        M2DisplayTestPattern pattern;
        /// <summary>
        /// Used only by the reconnect loop, which runs only for MODE_DEFRAG.
        /// </summary>
        ushort retries;
        
        public DisplayMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public M2DisplayTestPattern Pattern
        {
            get { return pattern; }
            set { pattern = value; }
        }

        public ushort Retries
        {
            get { return retries; }
            set { retries = value; }
        }

        /// <summary>
        /// Stores the address, retry limit, mode and pattern; the pattern is sent whatever the
        /// mode.
        /// </summary>
        public M2SetDisplayMode(byte address,
                                V15NetLib.DisplayMode mode,
                                V15NetLib.M2DisplayTestPattern pattern,
                                ushort retries) : base()
        {
            DisplayAddress = address;
            Retries = retries;
            Mode = mode;
            Pattern = pattern;
        }

        /// <summary>
        /// Method to execute M2 Set Display Mode Command.
        /// </summary>
        /// <param name="network"></param>
        /// <param name="iError"></param>
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            // When cancellation is pending, neither the mode change nor the reconnect runs.
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;

                //  execute command
                iError = network.M2SetDisplayMode(DisplayAddress, Mode, Pattern);
                // Timestamp taken after the mode request returns.
                DateTime date = DateTime.Now;

                // Both branches log the mode and pattern labels; only result text and colour
                // differ.
                Log log;

                //  log command infomation
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(),
                                  "M2 Set Display Mode",
                                  Color.LightPink,
                                  date,
                                  commName,
                                  "Address: " + DisplayAddress.ToString()
                                  + "\nMode: " + GetMode()
                                  + "\nPattern: " + GetPattern());
                else
                    log = new Log("OK",
                                  "M2 Set Display Mode",
                                  Color.LightGreen,
                                  date,
                                  commName,
                                  "Address: " + DisplayAddress.ToString()
                                  + "\nMode: " + GetMode()
                                  + "\nPattern: " + GetPattern());

                // Logged before any reconnect, so the mode result appears without waiting for the
                // display.
                FireLog(log);

                // Only a defragment request drops the connection and polls; every other mode
                // returns right after logging.
                if (Mode == DisplayMode.MODE_DEFRAG)
                {
                    network.Disconnect();

                    int i = 0;
                    int mockAddress = 0;
                    bool connected = false;
                    // Same loop as in M2ResetDisplay: Connect and Ping up to Retries times, 3
                    // seconds apart, stopping on success or cancellation.
                    while (!connected && i < Retries && !frmMain.cancellationPending)
                    {
                        iError = network.Connect();
                        // Ping's result replaces Connect's, so a failed Connect shows up as a
                        // failed Ping.
                        iError = network.Ping(DisplayAddress, ref mockAddress);

                        if (iError == V15NetError.NO_ERROR)
                        {
                            connected = true;
                            break;
                        }
                        // Disconnecting before the pause gives each attempt a fresh connection.
                        network.Disconnect();
                        Thread.Sleep(3000);
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Method that generates the M2 dot matrix display command mode string.
        /// </summary>
        /// <returns></returns>
        public string GetMode()
        {
            // Twelve modes have labels; any other value yields an empty string in the log.
            switch (Mode)
            {
                case DisplayMode.MODE_BOOT:
                    return "Boot";
                case DisplayMode.MODE_DEBUG:
                    return "Debug";
                case DisplayMode.MODE_DEFRAG:
                    return "Defrag";
                case DisplayMode.MODE_DSW_TEST_PATTERN:
                    return "Dip Switch Test Pattern";
                case DisplayMode.MODE_ERROR:
                    return "Driver Error";
                case DisplayMode.MODE_EDIT:
                    return "Edit";
                case DisplayMode.MODE_NORMAL:
                    return "Normal";
                case DisplayMode.MODE_PIXEL_TEST:
                    return "Pixel Test";
                case DisplayMode.MODE_REINITIALIZE_FILE_SYSTEM:
                    return "Reinitialize File System";
                case DisplayMode.MODE_RESET:
                    return "Reset";
                case DisplayMode.MODE_STANDBY:
                    return "Standby";
                case DisplayMode.MODE_TEST_PATTERN:
                    return "Test Pattern";
            }

            return "";
        }

        /// <summary>
        /// Method that generates the M2 dot matrix display command pattern string.
        /// </summary>
        /// <returns></returns>
        public string GetPattern()
        {
            // Each listed pattern gets a label; any other value falls through to its numeric form
            // below.
            switch (Pattern)
            {
                case M2DisplayTestPattern.TEST_ALL_BLUE_ON:
                    return "All Blue On";
                case M2DisplayTestPattern.TEST_ALL_GREEN_ON:
                    return "All Green On";
                case M2DisplayTestPattern.TEST_ALL_OFF:
                    return "All Off";
                case M2DisplayTestPattern.TEST_ALL_ON:
                    return "All On";
                case M2DisplayTestPattern.TEST_ALL_RED_ON:
                    return "All Red On";
                case M2DisplayTestPattern.TEST_ALL_WHITE_ON:
                    return "All White On";
                case M2DisplayTestPattern.TEST_CYCLE_BOOT_SEQUENCE:
                    return "Cycle Boot Sequence";
                case M2DisplayTestPattern.TEST_CYCLE_PATTERNS:
                    return "Cycle Patterns";
                case M2DisplayTestPattern.TEST_LOGO:
                    return "Daktronics Logo";
                case M2DisplayTestPattern.TEST_EVEN_DIAGONALS:
                    return "Even Diagonals";
                case M2DisplayTestPattern.TEST_EVEN_HORIZONTAL_BARS:
                    return "Even Horizontal Bars";
                case M2DisplayTestPattern.TEST_EVEN_VERTICAL_BARS:
                    return "Even Vertical Bars";
                case M2DisplayTestPattern.TEST_INFINITE_BOOT_SEQUENCE:
                    return "Loop Boot Sequence";
                case M2DisplayTestPattern.TEST_MODULE_NUMBERS:
                    return "Module Numbers";
                case M2DisplayTestPattern.TEST_ODD_DIAGONALS:
                    return "Odd Diagonals";
                case M2DisplayTestPattern.TEST_ODD_HORIZONTAL_BARS:
                    return "Odd Horizontal Bars";
                case M2DisplayTestPattern.TEST_ODD_VERTICAL_BARS:
                    return "Odd Vertical Bars";
                case M2DisplayTestPattern.TEST_ROTATE_COLUMNS:
                    return "Rotate Columns";
                case M2DisplayTestPattern.TEST_ROTATE_ROWS:
                    return "Rotate Rows";
                case M2DisplayTestPattern.TEST_GRADIENT:
                    return "Gradient";
            }

            // An undefined value such as 42 is logged as "42" rather than as an empty string.
            return ((int)Pattern).ToString();
        }
    }
}
