/*
 * Sets the clock of one display address through the V15 network object, then reports the result as
 * a colour-coded Log through FireLog. The time sent is either a fixed value kept by the command or
 * the local clock read when the command runs. It is converted to UTC before sending. Failures log
 * the error code name in light pink, and success logs "OK" in light green.
 */
using System;
using V15NetLib;

namespace AutomatedScriptUtility
{
    public class M2SetTime : Command
    {
        private DateTime time;
        private bool usecurrent;

        public DateTime Time
        {
            get
            {
                return time;
            }
            set
            {
                time = value;
            }
        }

        public bool UseCurrentTime
        {
            get
            {
                return usecurrent;
            }
            set
            {
                usecurrent = value;
            }
        }

        public M2SetTime(byte address, DateTime time, bool usecurrent)
            : base()
        {
            base.DisplayAddress = address;
            this.UseCurrentTime = usecurrent;
            // In current-time mode the stored Time is only a snapshot taken at construction,
            // because Execute reads the clock again.
            if (!usecurrent)
                this.Time = time;
            else this.Time = DateTime.Now;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            // While cancellation is pending, nothing is sent and no log entry is fired.
            if (!frmMain.cancellationPending)
            {
                string comport = base.CommName;
                DateTime set= new DateTime();
                if (UseCurrentTime)
                    set = DateTime.Now;
                else set = Time;
                // ToUniversalTime treats a Local or Unspecified value as local time and leaves a
                // Utc value unchanged. The call's result replaces the incoming iError value. The
                // log shows the local time, not the UTC time that was sent.
                iError = network.M2SetTime(DisplayAddress, set.ToUniversalTime());
                Log log;
                // Failure details put the time on a new line, while success details keep it on the
                // same line after a comma.
                if (iError != V15NetError.NO_ERROR)
                {
                    if (UseCurrentTime)
                        log = new Log(iError.ToString(), "M2 Set Time", System.Drawing.Color.LightPink, DateTime.Now, comport, "Address: " + DisplayAddress.ToString() + "\n Time: " + set.ToString());
                    else log = new Log(iError.ToString(), "M2 Set Time", System.Drawing.Color.LightPink, DateTime.Now, comport, "Address: " + DisplayAddress.ToString() + "\n Time: " + set.ToString());
                }

                else if (UseCurrentTime)
                    log = new Log("OK", "M2 Set Time", System.Drawing.Color.LightGreen, DateTime.Now, CommName, "Address: " + DisplayAddress.ToString() + ", Time: " + set.ToString());
                else log = new Log("OK", "M2 Set Time", System.Drawing.Color.LightGreen, DateTime.Now, CommName, "Address: " + DisplayAddress.ToString() + ", Time: " + set.ToString());
                this.FireLog(log);
            }
        }
    }
}
