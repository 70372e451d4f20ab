/*
 * Deletes one named graphic from the display at DisplayAddress and passes a single Log with the
 * outcome to FireLog. The error and OK logs carry the same address and graphic details; only the
 * status text and color differ. Nothing is sent while frmMain.cancellationPending is set.
 */
using System;
using V15NetLib;

namespace AutomatedScriptUtility
{
    public class MDCRemoveGraphic : Command
    {
        string graphicName;

        public string GraphicName
        {
            get
            {
                return this.graphicName;
            }
            set
            {
                this.graphicName = value;
            }
        }

        /// <summary>
        /// No checks are made on graphicName; it goes to MdcRemoveGraphic exactly as stored.
        /// </summary>
        public MDCRemoveGraphic(Byte address, string graphicName)
        {
            this.DisplayAddress = address;
            this.GraphicName = graphicName;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {

            if(!frmMain.cancellationPending)
            {
                string name = this.CommName;
                // The returned error is the only signal used, and iError is a value parameter, so
                // the caller's variable is not updated.
                iError = network.MdcRemoveGraphic(this.DisplayAddress, this.GraphicName);
                DateTime timestamp = DateTime.Now;

                

                Log log;
                if (iError != V15NetError.NO_ERROR)
                {
                    log = new Log(iError.ToString(),
                        "MDC Remove Graphic",
                        System.Drawing.Color.LightPink,
                        timestamp,
                        name,
                        "Address: " + this.DisplayAddress.ToString() +
                        "\nGraphic: " + this.GraphicName);
                }
                else
                {
                    log = new Log("OK",
                        "MDC Remove Graphic",
                        System.Drawing.Color.LightGreen,
                        timestamp,
                        name,
                        "Address: " + this.DisplayAddress.ToString() + 
                        "\nGraphic: " + this.GraphicName);

                }
                this.FireLog(log);
            }

        }
    }
}
