/*
 * Sends one configuration command to a display at a given address, logs the outcome, then drops
 * the network link and reconnects until the display answers a ping again. The constructor stores
 * every setting. Execute passes all of them except Retries to the network call and builds a
 * multi-line log entry, using GetDisplayColor and GetCom2Protocol for readable names. It raises
 * that entry through FireLog, after which Retries bounds the reconnect loop. The static
 * cancellation flag on the main form is checked before the command and before each reconnect
 * attempt.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCSetConfiguration : Command
    {
        private string displayName;
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        private short param1;
        public short Param1
        {
            get { return param1; }
            set { param1 = value; }
        }

        private short param2;
        public short Param2
        {
            get { return param2; }
            set { param2 = value; }
        }

        private short param3;
        public short Param3
        {
            get { return param3; }
            set { param3 = value; }
        }

        private V15NetLib.DisplayColor color;
        public V15NetLib.DisplayColor DisplayColor
        {
            get { return color; }
            set { color = value; }
        }

        private V15NetLib.Com2Protocol com2Protocol;
        public V15NetLib.Com2Protocol Com2Protocol
        {
            get { return com2Protocol; }
            set { com2Protocol = value; }
        }

        private short com2Param;
        public short Com2Param
        {
            get { return com2Param; }
            set { com2Param = value; }
        }

        /// <summary>
        /// Upper bound on extra reconnect attempts after the configuration is sent; it is never
        /// passed to the display and does not appear in the log text.
        /// </summary>
        private ushort retries;
        public ushort Retries
        {
            get { return retries; }
            set { retries = value; }
        }

        /// <summary>
        /// Stores the arguments as given with no range or null checks; a null displayName is simply
        /// concatenated as empty text in the log.
        /// </summary>
        public MDCSetConfiguration(byte address, string displayName, short param1, short param2, short param3, 
                                   V15NetLib.DisplayColor color, V15NetLib.Com2Protocol com2Protocol, short com2Param,
                                   ushort retries)
        {
            this.DisplayAddress = address;
            this.DisplayName = displayName;
            this.Param1 = param1;
            this.Param2 = param2;
            this.Param3 = param3;
            this.DisplayColor = color;
            this.Com2Protocol = com2Protocol;
            this.Com2Param = com2Param;
            this.Retries = retries;
        }

        /// <summary>
        /// Nothing runs if cancellation was requested before the call. The iError argument serves
        /// only as a local result holder, and each network call overwrites it.
        /// </summary>
        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                //Issue MDC_SetConfiguration
                iError = network.MdcSetConfiguration(this.DisplayAddress, this.DisplayName, this.Param1, this.Param2, this.Param3, this.DisplayColor, this.Com2Protocol, this.Com2Param);
                Log LogData;
                DateTime TS = DateTime.Now;
                // Pink marks a failed call and green a successful one. Both entries carry the same
                // parameter dump and use the result code's own name as their status, so success is
                // not logged with the fixed text OK that the other commands use.
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Set Configuration",
                        Color.LightPink, TS, CName, "Address: " + this.DisplayAddress.ToString()
                        + "\nDisplay name: " + this.DisplayName + "\nParam 1: " + this.Param1.ToString()
                        + "\nParam 2: " + this.Param2.ToString() + "\nParam 3: " + this.Param3.ToString()
                        + "\nDisplay color: " + GetDisplayColor() + "\nCom2Protocol: " + GetCom2Protocol()
                        + "\nCom2Param: " + this.Com2Param.ToString());
                }
                else
                {
                    LogData = new Log(iError.ToString(), "MDC Set Configuration", 
                        Color.LightGreen, TS, CName, "Address: " + this.DisplayAddress.ToString() 
                        + "\nDisplay name: " + this.DisplayName + "\nParam 1: " + this.Param1.ToString() 
                        + "\nParam 2: " + this.Param2.ToString() + "\nParam 3: " + this.Param3.ToString()
                        + "\nDisplay color: " + GetDisplayColor() + "\nCom2Protocol: " + GetCom2Protocol()
                        + "\nCom2Param: " + this.Com2Param.ToString());
                }
                // The log is raised before the reconnect, so the command's outcome is recorded
                // even if the display never answers again.
                this.FireLog(LogData);

                //#DISCONNECT#BEFORE#RESET
                network.Disconnect();
                // Each pass of the loop connects, then pings the display. The Connect result is
                // overwritten, so only the ping decides success. With Retries = 2 the loop runs
                // for retry 0, 1 and 2, which is three attempts, sleeping 3 s after each failure.
                bool connected = false;
                int retry = 0;
                int responseTime = 0;
                while (!connected && retry <= Retries && !AutomatedScriptUtility.frmMain.cancellationPending)
                { //Try to ping back after reset
                    iError = network.Connect();
                    iError = network.Ping(this.DisplayAddress, ref responseTime);
                    if (iError == V15NetLib.V15NetError.NO_ERROR)
                    {
                        connected = true;
                        // Returning here leaves the network connected and skips the DoEvents call
                        // below.
                        return;
                    }
                    network.Disconnect();
                    // Fixed 3-second pause between attempts; Thread.Sleep blocks the calling
                    // thread for the whole wait.
                    System.Threading.Thread.Sleep(3000);
                    retry++;
                }
                // Reached only when the loop ends without a successful ping, either because
                // attempts ran out or because cancellation stopped it. The link is then left
                // disconnected, and no log entry records that outcome. DoEvents lets pending
                // window messages be processed.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Maps the colour setting to the label used in the log text; any value other than the
        /// three listed yields an empty string.
        /// </summary>
        public string GetDisplayColor()
        {
            switch (DisplayColor)
            {
                case V15NetLib.DisplayColor.COLORTECH_MONOCHROME:
                    return "Monochrome";
                case V15NetLib.DisplayColor.COLORTECH_RGB:
                    return "RGB";
                case V15NetLib.DisplayColor.COLORTECH_TRICOLOR:
                    return "Tricolor";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Same kind of mapping for the Com2 protocol: four known values get labels, and anything
        /// else logs as an empty string.
        /// </summary>
        public string GetCom2Protocol()
        {
            switch (Com2Protocol)
            {
                case V15NetLib.Com2Protocol.Com2Protocol_DataView:
                    return "DataView";
                case V15NetLib.Com2Protocol.Com2Protocol_EncapsulatedStandardRTD:
                    return "Encapsulated Standard RTD";
                case V15NetLib.Com2Protocol.Com2Protocol_EnhancedRTD:
                    return "Enhanced RTD";
                case V15NetLib.Com2Protocol.Com2Protocol_StandardRTD:
                    return "Standard RTD";
                default:
                    return "";
            }
        }
    }
}
