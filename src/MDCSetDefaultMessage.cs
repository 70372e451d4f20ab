/*
 * Sends a default-message command with a mode and a message name to a display, then records the
 * outcome through FireLog. The entry is pink on error and green on success. Nothing is sent once
 * cancellation has been requested on the main form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCSetDefaultMessage : Command
    {
        private V15NetLib.DefaultMessageMode mode;
        public V15NetLib.DefaultMessageMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        private string messageName;
        public string MessageName
        {
            get { return messageName; }
            set { messageName = value; }
        }

        public MDCSetDefaultMessage(byte address, V15NetLib.DefaultMessageMode mode, string messageName)
        {
            this.DisplayAddress = address;
            this.Mode = mode;
            this.MessageName = messageName;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                // Mode and message name go to the network library unchanged; no check is made for
                // an empty or null name.
                iError = network.MdcSetDefaultMessage(this.DisplayAddress, this.Mode, this.MessageName);
                Log LogData;
                DateTime TS = DateTime.Now;
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Set Default Message", Color.LightPink, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nMode: " + this.Mode.ToString() 
                        + "\nMessage: " + this.MessageName);
                }
                else
                {
                    // The mode is logged through its own ToString rather than a label lookup like
                    // the one other commands use.
                    LogData = new Log("OK", "MDC Set Default Message", Color.LightGreen, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nMode: " + this.Mode.ToString() 
                        + "\nMessage: " + this.MessageName);
                }
                this.FireLog(LogData);
            }
        }
    }
}
