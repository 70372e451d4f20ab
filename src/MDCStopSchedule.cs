/*
 * Stops a display's schedule. The only setting is the display address, which is also the only
 * detail in the log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCStopSchedule : Command
    {
        /// <summary>
        /// Only the target address is needed, and it is stored in the base class property.
        /// </summary>
        public MDCStopSchedule(byte address)
        {
            this.DisplayAddress = address;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                // Sent only while no cancellation is pending; the result colours the log entry
                // pink or green.
                iError = network.MdcStopSchedule(this.DisplayAddress);
                Log LogData;
                DateTime TS = DateTime.Now;
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Stop Schedule", Color.LightPink, TS,
                        CName, "Address: " + this.DisplayAddress.ToString());
                }
                else
                {
                    LogData = new Log("OK", "MDC Stop Schedule", Color.LightGreen, TS,
                        CName, "Address: " + this.DisplayAddress.ToString());
                }
                this.FireLog(LogData);
            }
        }
    }
}
