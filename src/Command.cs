/*
 * Runs scripted commands against a V15 network object and reports each outcome by raising a Log
 * through the OnLog event. A caller sets the command's name, display address and port name,
 * subscribes to OnLog, then calls Execute. Clone gives each parallel run its own copy to set the
 * port on. Discover skips all work while frmMain.cancellationPending is true. Otherwise it runs a
 * network discovery, builds a text report of the services found, picks a green or pink log, and
 * fires it.
 */
using System;
using System.Drawing;
using V15NetLib;
using System.Threading;

namespace AutomatedScriptUtility
{
    public abstract class Command
    {
        public delegate void LogHandler(Log log);

        /// <summary>
        /// For raising logs to a central log window outside this command
        /// </summary>
        public event LogHandler OnLog;

        protected Command() 
        {
        }

        /// <summary>
        /// Raises OnLog on the calling thread, so handlers run before FireLog returns; with no
        /// subscriber the log is simply dropped.
        /// </summary>
        public void FireLog(Log log)
        {
            if (this.OnLog != null)
            {
                this.OnLog(log);
            }
        }

        private byte displayAddress;
        private string commName;

        /// <summary>
        /// Subclasses do their work here and report through FireLog; iError is passed by value, so
        /// any value assigned inside Execute is seen only by that method.
        /// </summary>
        public abstract void Execute(V15NetworkClass network, V15NetError iError);

        public string CommName
        {
            get
            {
                return commName;
            }

            set
            {
                commName = value;
            }
        }

        public byte DisplayAddress
        {
            get
            {
                return displayAddress;
            }

            set
            {
                displayAddress = value;
            }
        }

        public string ComPortName { get; set; }

        /// <summary>
        /// A copy of this command, so that each parallel thread sets its own communication on it
        /// </summary>
        public Command Clone()
        {
            // MemberwiseClone makes a shallow copy, so the clone keeps the same OnLog handlers and
            // reports to the same window; setting ComPortName on the clone leaves the original's
            // value unchanged.
            return (Command)MemberwiseClone();
        }
    }




    public class Discover : Command
    {
        public Discover(short port, int timeout, string scopes)
        {
            Port = port;
            Timeout = timeout;
            Scopes = scopes;
        }

        public short Port { get; set; }
        public int Timeout { get; set; }
        public string Scopes { get; set; }


        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (frmMain.cancellationPending == false)
            {
            string commandName = CommName;

            // A null reply counts as a failure; any non-null reply counts as success, even one
            // that lists no services.
            ServiceDescriptionList reply = network.Discover(Port, Timeout, Scopes);
            string commandDetails = "Port: " + Port + "\n";
            commandDetails += "Timeout: " + Timeout + "\n";
            commandDetails += "Scopes: " + Scopes + "\n";
            if (reply != null)
            {
                iError = V15NetError.NO_ERROR;

                if (reply.Count > 0)
                {
                    int resultCount = reply.Count;
                    for (int i = 0; i < resultCount; i++)
                    {
                        ServiceDescription service = reply[i];
                        // Writes one line per service; for example, version 2 with height 64 and
                        // width 128 yields text starting "v2 " with "64x128" between the family
                        // and the color.
                        commandDetails += "v" + service.nDiscoveryVersion + " " + service.bstrXAddrs + " - " + service.bstrProductFamily + service.nHeight + "x" + service.nWidth + service.bstrColor + "(" + service.bstrDescription + ")";
                        commandDetails += "\n";
                    }
                }
            }
            else
            {
                iError = V15NetError.cV15NErr_OperationFailed;
            }


            DateTime time = DateTime.Now;
            Log log = null;
            // A failure gets a pink "Unknown" entry and a success a green "OK" entry; both carry
            // the command name as Comm and the report as the tooltip.
            if (iError != V15NetError.NO_ERROR)
            {
                log = new Log("Unknown", "Discovery", Color.LightPink, time, commandName, commandDetails);
            }
            else
            {
                log = new Log("OK", "Discovery", Color.LightGreen, time, commandName, commandDetails);
            }

            System.Threading.Thread.Sleep(1);           
            FireLog(log);
            }
        }
    }
}
