/*
 * Script command that asks the network library to erase firmware on the display at its stored
 * address, then raises a log entry with the outcome.
 */
using System;
using System.Drawing;

namespace AutomatedScriptUtility
{
    public class MDCEraseFirmware : Command
    {
        public MDCEraseFirmware(byte address)
        {
            this.DisplayAddress = address;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            // When the main form's cancellation flag is set, nothing is sent and no log is raised.
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                // Overwrites the passed iError with this call's result.
                iError = network.MdcEraseFirmware(this.DisplayAddress);
                Log LogData;
                // Any code but NO_ERROR is logged by name in pink; success logs OK in green.
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Erase Firmware", Color.LightPink, DateTime.Now,
                        CName, "Address: " + this.DisplayAddress.ToString());
                }
                else
                {
                    LogData = new Log("OK", "MDC Erase Firmware", Color.LightGreen, DateTime.Now,
                        CName, "Address: " + this.DisplayAddress.ToString());
                }
                this.FireLog(LogData);
            }
        }
    }
}
