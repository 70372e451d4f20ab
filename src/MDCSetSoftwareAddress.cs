/*
 * Sends a new software address to a display reached through its current address, then logs both
 * values with the call's result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCSetSoftwareAddress : Command
    {
        /// <summary>
        /// The address to assign, separate from DisplayAddress, which is the address the command is
        /// sent to.
        /// </summary>
        private byte softwareAddress;
        public byte SoftwareAddress
        {
            get { return softwareAddress; }
            set { softwareAddress = value; }
        }

        public MDCSetSoftwareAddress(byte address, byte softwareAddress)
        {
            this.DisplayAddress = address;
            this.SoftwareAddress = softwareAddress;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                // Both addresses are bytes, so each ranges from 0 to 255; no further check is made
                // before sending.
                iError = network.MdcSetSoftwareAddress(this.DisplayAddress, this.SoftwareAddress);
                Log LogData;
                DateTime TS = DateTime.Now;
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Set Software Address", Color.LightPink, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nSoftware address: " + this.SoftwareAddress.ToString());
                }
                else
                {
                    LogData = new Log("OK", "MDC Set Software Address", Color.LightGreen, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nSoftware address: " + this.SoftwareAddress.ToString());
                }
                // The log entry is raised whether or not the call succeeded; only the colour and
                // status text differ.
                this.FireLog(LogData);
            }
        }
    }
}
