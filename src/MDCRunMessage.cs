/*
 * Tells the display at DisplayAddress to run a named message a given number of times, optionally
 * right away. It fires one Log echoing all four settings with either "OK" or the error name.
 * Execute does nothing while frmMain.cancellationPending is set.
 */
using System;
using V15NetLib;

namespace AutomatedScriptUtility
{
    public class MDCRunMessage : Command
    {
        string messageName;
        /// <summary>
        /// This is a byte, so the run count sent is limited to 0 through 255.
        /// </summary>
        byte runTimes;
        bool runImmediately;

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

        public byte RunTimes
        {
            get
            {
                return this.runTimes;
            }
            set
            {
                this.runTimes = value;
            }
        }
        public bool RunImmediately
        {
            get
            {
                return this.runImmediately;
            }
            set
            {
                this.runImmediately = value;
            }
        }

        /// <summary>
        /// Values are stored unchanged and passed straight to MdcRunMessage; nothing is validated
        /// here.
        /// </summary>
        public MDCRunMessage(Byte address, string messageName, byte runTimes, bool runImmediately)
        {
            this.DisplayAddress = address;
            this.MessageName = messageName;
            this.RunTimes = runTimes;
            this.RunImmediately = runImmediately;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (!frmMain.cancellationPending)
            {
                string name = this.CommName;
                // Only the returned error code is inspected, and iError is a value parameter, so
                // the caller's copy is not changed.
                iError = network.MdcRunMessage(this.DisplayAddress, this.MessageName, this.RunTimes, this.RunImmediately);
                // Captured after the call so both log variants share the completion time.
                DateTime timestamp = DateTime.Now;

                

                Log log;
                // Both branches build identical detail text, so a change to the logged fields has
                // to be made in both.
                if (iError != V15NetError.NO_ERROR)
                {
                    // The name of the error enum value becomes the log's status text.
                    log = new Log(iError.ToString(),
                        "MDC Run Message",
                        System.Drawing.Color.LightPink,
                        timestamp,
                        name,
                        "Address: " + this.DisplayAddress.ToString() +
                        "\nMessage: " + this.MessageName +
                        "\nRun times: " + this.RunTimes.ToString() +
                        "\nRun immediately: " + this.RunImmediately.ToString());
                }
                else
                {
                    log = new Log("OK",
                        "MDC Run Message",
                        System.Drawing.Color.LightGreen,
                        timestamp,
                        name,
                        "Address: " + this.DisplayAddress.ToString() +
                        "\nMessage: " + this.MessageName +
                        "\nRun times: " + this.RunTimes.ToString() +
                        "\nRun immediately: " + this.RunImmediately.ToString());
                }
                this.FireLog(log);
            }

        }
    }
}
