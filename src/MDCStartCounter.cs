/*
 * Starts a counter on a display, passing a timer ID and a reset flag. It logs both with the
 * result, pink on error and green on success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCStartCounter : Command
    {
        /// <summary>
        /// Raw byte timer ID, logged as a number rather than through a label lookup.
        /// </summary>
        private byte timerID;
        public byte TimerID
        {
            get { return timerID; }
            set { timerID = value; }
        }

        private bool reset;
        public bool Reset
        {
            get { return reset; }
            set { reset = value; }
        }

        public MDCStartCounter(byte address, byte timerID, bool reset)
        {
            this.DisplayAddress = address;
            this.TimerID = timerID;
            this.Reset = reset;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                // The flag and ID are forwarded unchanged; the log shows the flag as True or False
                // through bool's ToString.
                iError = network.MdcStartCounter(this.DisplayAddress, this.TimerID, this.Reset);
                Log LogData;
                DateTime TS = DateTime.Now;
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Start Counter", Color.LightPink, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nTimer ID: " + this.TimerID.ToString() 
                        + "\nReset: " + this.Reset.ToString());
                }
                else
                {
                    LogData = new Log("OK", "MDC Start Counter", Color.LightGreen, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nTimer ID: " + this.TimerID.ToString()
                        + "\nReset: " + this.Reset.ToString());
                }
                this.FireLog(LogData);
            }
        }
    }
}
