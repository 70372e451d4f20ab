/*
 * Resets the display at DisplayAddress, optionally clearing its memory, logs the reset result, and
 * then waits for the display to answer again. After the log is fired, the network is disconnected
 * and then reconnected with a ping up to Retries times, pausing 3 seconds after each failed try.
 * The command therefore leaves the connection open only if a ping succeeded.
 */
using System;
using V15NetLib;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCResetDisplay : Command
    {

        bool clearMemory;
        /// <summary>
        /// Number of reconnect attempts after the reset; 0 means none, which leaves the network
        /// disconnected.
        /// </summary>
        ushort retries;
        public bool ClearMemory
        {
            get
            {
                return this.clearMemory;
            }
            set
            {
                this.clearMemory = value;
            }
        }
        public ushort Retries {
            get
            {
                return this.retries;
            }
            set
            {
                this.retries = value;
            }
        }

        public MDCResetDisplay(Byte address, bool clearMemory, ushort retries)
        {
            this.DisplayAddress = address;
            this.ClearMemory = clearMemory;
            this.Retries = retries;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (!frmMain.cancellationPending)
            {
                string name = this.CommName;
                // The second argument is always false here; only ClearMemory varies.
                iError = network.MdcResetDisplay(this.DisplayAddress, false, this.ClearMemory);
                DateTime timestamp = DateTime.Now;

                

                Log log;
                if (iError != V15NetError.NO_ERROR)
                {
                    log = new Log(iError.ToString(),
                    "MDC Reset Display",
                    System.Drawing.Color.LightPink,
                    timestamp,
                    name,
                    "Address: " + this.DisplayAddress.ToString() + "\nClear memory: " + this.ClearMemory.ToString());
                }
                else
                {
                    log = new Log("OK",
                    "MDC Reset Display",
                    System.Drawing.Color.LightGreen,
                    timestamp,
                    name,
                    "Address: " + this.DisplayAddress.ToString() + "\nClear memory: " + this.ClearMemory.ToString());
                }
                this.FireLog(log);

                network.Disconnect();

                int attempt = 0;
                int online = 0;
                bool isOnline = false;
                // Stops on the first successful ping, after Retries attempts, or on cancellation.
                // With Retries set to 3 and no reply, this spends about 9 seconds in sleeps.
                while (!isOnline && (attempt < Retries) && !frmMain.cancellationPending)
                {
                    iError = network.Connect();
                    // Connect's result is overwritten, so only the ping decides whether the
                    // display is back.
                    iError = network.Ping(DisplayAddress, ref online);
                    if (iError == V15NetError.NO_ERROR)
                    {
                        isOnline = true;
                        break;
                    }
                    network.Disconnect();
                    Thread.Sleep(3000);
                    attempt++;
                }
            }

        }
    }
}
