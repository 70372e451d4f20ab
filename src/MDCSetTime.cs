/*
 * Sets a display's clock either to a fixed time or to the machine's time at the moment the command
 * runs, then logs the time actually sent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCSetTime : Command
    {
        private DateTime time;
        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }

        private bool usecurrent;
        public bool UseCurrentTime
        {
            get { return usecurrent; }
            set { usecurrent = value; }
        }

        public MDCSetTime(byte address, DateTime time, bool usecurrent)
        {
            this.DisplayAddress = address;
            this.UseCurrentTime = usecurrent;
            // When usecurrent is true the time argument is ignored and Time holds the construction
            // moment. Execute still reads the clock again, so that stored value is not what gets
            // sent.
            if (!usecurrent)
                this.Time = time;
            else
                this.Time = DateTime.Now;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                DateTime value;
                string CName = this.CommName;
                // Reading the clock here means a current-time command sends the time of execution,
                // even if the script runs long after the command was built. The same value is what
                // the log shows.
                if (this.UseCurrentTime)
                    value = DateTime.Now;
                else
                    value = this.Time;
                iError = network.MdcSetTime(this.DisplayAddress, value);

                Log LogData;
                DateTime TS = DateTime.Now;
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Set Time", Color.LightPink, TS, CName,
                        "Address: " + this.DisplayAddress.ToString() + "\nTime: " + value.ToString());
                }
                else
                {
                    LogData = new Log("OK", "MDC Set Time", Color.LightGreen, TS, CName,
                        "Address: " + this.DisplayAddress.ToString() + "\nTime: " + value.ToString());
                }
                this.FireLog(LogData);
            }
        }
    }
}
