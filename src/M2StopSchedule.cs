/*
 * Asks the network to stop the schedule at one display address, passing the AutoDelete flag
 * through unchanged. Unless cancellation is pending, it records the result as a Log through
 * FireLog, in pink with the error name or in green with "OK".
 */
using System;
using System.Drawing;
using V15NetLib;

namespace AutomatedScriptUtility
{
    class M2StopSchedule : Command
    {
        private bool autoDelete;
        public bool AutoDelete
        {
            get
            {
                return autoDelete;
            }
            set
            {
                autoDelete = value;
            }
        }

        public M2StopSchedule(byte address, bool autoDelete)
            : base()
        {
            base.DisplayAddress = address;
            this.AutoDelete = autoDelete;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (!frmMain.cancellationPending)
            {
                string comport = base.CommName;
                iError = network.M2StopSchedule(DisplayAddress, AutoDelete);
                // The timestamp is taken after the network call returns, so the log shows when the
                // command finished rather than when it started.
                DateTime exectime = DateTime.Now;
                Log log;
                // Both outcomes log the same address and auto-delete details, so only the status
                // text and colour differ.
                if (iError != V15NetError.NO_ERROR)
                {
                    
                    log = new Log(iError.ToString(), "M2 Stop Schedule", System.Drawing.Color.LightPink, exectime, comport, "Address: "+ DisplayAddress.ToString()+ "\nAuto delete: "+ AutoDelete.ToString());
                    
                }
                else
                {
                    
                    log = new Log("OK", "M2 Stop Schedule", System.Drawing.Color.LightGreen, exectime, comport, "Address: " + DisplayAddress.ToString() + "\nAuto delete: " + AutoDelete.ToString());
                    
                }
                this.FireLog(log);
            }
        }
    }
}
