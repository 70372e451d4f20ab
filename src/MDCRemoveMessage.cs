/*
 * Deletes one named message from the display at DisplayAddress and fires a single Log naming the
 * address and message. The status text is "OK" in light green or the error name in light pink.
 * Execute is skipped entirely while frmMain.cancellationPending is set.
 */
using System;
using V15NetLib;

namespace AutomatedScriptUtility
{
    public class MDCRemoveMessage : Command
    {
        string messageName;

        public string MessageName
        {
            get
            {
                return this.messageName;
            }
            set
            {
                this.messageName = value;
            }
        }

        /// <summary>
        /// Stores the name as given; it is sent and logged verbatim.
        /// </summary>
        public MDCRemoveMessage(Byte address, string messageName)
        {
            this.DisplayAddress = address;
            this.MessageName = messageName; 
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (!frmMain.cancellationPending)
            {
                string name = this.CommName;
                // iError is a value parameter, so this result affects only the log built below,
                // not the caller.
                iError = network.MdcRemoveMessage(this.DisplayAddress, this.MessageName);
                // Read after the call so the log reflects when the delete finished.
                DateTime timestamp = DateTime.Now;

                

                Log log;
                if (iError != V15NetError.NO_ERROR)
                {
                    log = new Log(iError.ToString(),
                        "MDC Remove Message",
                        System.Drawing.Color.LightPink,
                        timestamp,
                        name,
                        "Address: " + this.DisplayAddress.ToString() +
                        "\nMessage: " + this.MessageName);
                }
                else
                {
                    log = new Log("OK",
                        "MDC Remove Message",
                        System.Drawing.Color.LightGreen,
                        timestamp,
                        name,
                        "Address: " + this.DisplayAddress.ToString() + 
                        "\nMessage: " + this.MessageName);

                }
                this.FireLog(log);
            }

        }
    }
}
