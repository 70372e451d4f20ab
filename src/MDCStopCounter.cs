/*
 * Stops a counter on a display by timer ID and logs the outcome, pink for an error code and green
 * for success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCStopCounter : Command
    {
        /// <summary>
        /// Plain byte ID, so any value from 0 to 255 can be sent; nothing here checks it.
        /// </summary>
        private byte timerID;
        public byte TimerID
        {
            get { return timerID; }
            set { timerID = value; }
        }

        public MDCStopCounter(byte address, byte timerID)
        {
            this.DisplayAddress = address;
            this.TimerID = timerID;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                // Skipped entirely when cancellation is pending; otherwise this is one call
                // followed by one log entry.
                iError = network.MdcStopCounter(this.DisplayAddress, this.TimerID);
                Log LogData;
                DateTime TS = DateTime.Now;
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Stop Counter", Color.LightPink, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nTimer ID: " + this.TimerID.ToString());
                }
                else
                {
                    LogData = new Log("OK", "MDC Stop Counter", Color.LightGreen, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nTimer ID: " + this.TimerID.ToString());
                }
                this.FireLog(LogData);
            }
        }
    }
}
