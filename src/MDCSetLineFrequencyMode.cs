/*
 * Sends a line frequency mode to the display at the stored address and logs the outcome, pink on
 * error or green on success. Everything is skipped when cancellation is pending.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCSetLineFrequencyMode : Command
    {
        private V15NetLib.LineFrequencyMode mode;
        public V15NetLib.LineFrequencyMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public MDCSetLineFrequencyMode(byte address, V15NetLib.LineFrequencyMode mode)
        {
            this.DisplayAddress = address;
            this.Mode = mode;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                // The mode is sent as given and later logged with its own ToString text, since
                // this command has no label lookup.
                iError = network.MdcSetLineFrequencyMode(this.DisplayAddress, this.Mode);
                Log LogData;
                DateTime TS = DateTime.Now;
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Set Line Freq Mode", Color.LightPink, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nMode: " + this.Mode.ToString());
                }
                else
                {
                    // The success entry carries the fixed status OK and the same address and mode
                    // details as the failure entry.
                    LogData = new Log("OK", "MDC Set Line Freq Mode", Color.LightGreen, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nMode: " + this.Mode.ToString());
                }
                this.FireLog(LogData);
            }
        }
    }
}
