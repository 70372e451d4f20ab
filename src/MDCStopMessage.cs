/*
 * Tells a display to stop a named message and logs the address and message name with the result of
 * the call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCStopMessage : Command
    {
        private string messageName;
        public string MessageName
        {
            get { return messageName; }
            set { messageName = value; }
        }

        /// <summary>
        /// The name is stored as given; a null name is sent as is and appears as empty text in the
        /// log.
        /// </summary>
        public MDCStopMessage(byte address, string messageName)
        {
            this.DisplayAddress = address;
            this.MessageName = messageName;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                // Reads the field directly, which holds the same value the MessageName property
                // returns.
                iError = network.MdcStopMessage(this.DisplayAddress, messageName);
                Log LogData;
                DateTime TS = DateTime.Now;
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Stop Message", Color.LightPink, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nMessage: " + this.MessageName);
                }
                else
                {
                    LogData = new Log("OK", "MDC Stop Message", Color.LightGreen, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nMessage: " + this.MessageName);
                }
                this.FireLog(LogData);
            }
        }
    }
}
