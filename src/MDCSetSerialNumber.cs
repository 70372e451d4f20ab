/*
 * Writes a serial number to the display at the stored address and logs the call's result as a pink
 * error entry or a green OK entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCSetSerialNumber : Command
    {
        private int number;
        public int SerialNumber
        {
            get { return number; }
            set { number = value; }
        }

        /// <summary>
        /// Any int, including zero or negative values, is accepted and stored unchanged.
        /// </summary>
        public MDCSetSerialNumber(byte address, int number)
        {
            this.DisplayAddress = address;
            this.SerialNumber = number;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                // Runs only while no cancellation is pending; the timestamp used in the log is
                // read after this call returns.
                iError = network.MdcSetSerialNumber(this.DisplayAddress, this.SerialNumber);
                Log LogData;
                DateTime TS = DateTime.Now;
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Set Serial Number", Color.LightPink, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nSerial number: " + this.SerialNumber.ToString());
                }
                else
                {
                    LogData = new Log("OK", "MDC Set Serial Number", Color.LightGreen, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nSerial number: " + this.SerialNumber.ToString());
                }
                this.FireLog(LogData);
            }
        }
    }
}
