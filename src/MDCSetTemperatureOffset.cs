/*
 * Sends a temperature offset to the display at the stored address and logs the result, pink on
 * error and green on success. Nothing happens once cancellation is pending.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCSetTemperatureOffset : Command
    {
        /// <summary>
        /// Signed value, so negative offsets are passed through as they are.
        /// </summary>
        private short offset;
        public short Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public MDCSetTemperatureOffset(byte address, short offset)
        {
            this.DisplayAddress = address;
            this.Offset = offset;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                // The offset goes out unchanged, and the log repeats it in decimal form next to
                // the address.
                iError = network.MdcSetTemperatureOffset(this.DisplayAddress, this.Offset);
                Log LogData;
                DateTime TS = DateTime.Now;
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Set Temperature Offset", Color.LightPink, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nOffset: " + this.Offset.ToString());
                }
                else
                {
                    LogData = new Log("OK", "MDC Set Temperature Offset", Color.LightGreen, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nOffset: " + this.Offset.ToString());
                }
                this.FireLog(LogData);
            }
        }
    }
}
