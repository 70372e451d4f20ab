/*
 * Uploads a message file to the display at DisplayAddress under a destination name and fires one
 * Log with the outcome. When no destination name is set, the source file's bare name is used and
 * stored back on the object. Reading the file and sending share one try, so any failure logs
 * "Unable to send message". Nothing runs while frmMain.cancellationPending is set.
 */
using System;
using V15NetLib;
using System.IO;

namespace AutomatedScriptUtility
{
    public class MDCSendMessage : Command
    {
        /// <summary>
        /// The name the message gets on the display; it may be left null or empty to default to the
        /// source file's name.
        /// </summary>
        public string DestFileName { get; set; }
        public string FileName { get; set; }

        public MDCSendMessage(Byte address, string fileName, string destName)
        {
            this.DisplayAddress = address;
            this.FileName = fileName;
            this.DestFileName = destName;
            
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (!frmMain.cancellationPending)
            {
                string name = this.CommName;
                Log log;
                try
                {
                    FileInfo info = new FileInfo(FileName);
                    byte[] message = File.ReadAllBytes(FileName);

                    // The default is written to the property, so it stays set for later runs even
                    // if FileName changes. For example, a source path ending in \a.txt sets
                    // DestFileName to "a.txt".
                    if (string.IsNullOrEmpty(DestFileName))
                    {
                        DestFileName = info.Name;
                    }

                    // System.DateTime.Now is the time sent with the message; the log's timestamp
                    // is read again after the call.
                    iError = network.MdcSendMessage(this.DisplayAddress, this.DestFileName, System.DateTime.Now, message);
                    DateTime timestamp = DateTime.Now;

                    if (iError != V15NetError.NO_ERROR)
                    {
                        log = new Log(iError.ToString(),
                        "MDC Send Message",
                         System.Drawing.Color.LightPink,
                         timestamp,
                        name,
                         "Address: " + this.DisplayAddress.ToString() +
                                                   "\nFile name: " + this.FileName +
                                                   "\nDestination: " + this.DestFileName);
                    }
                    else
                    {
                        log = new Log("OK",
                        "MDC Send Message",
                         System.Drawing.Color.LightGreen,
                         timestamp,
                        name,
                        "Address: " + this.DisplayAddress.ToString() +
                                  "\nFile name: " + this.FileName +
                                  "\nDestination: " + this.DestFileName);
                    }
                    
                }
                catch (Exception ex)
                {
                    log = new Log("Unable to send message",
                    "MDC Send Message",
                     System.Drawing.Color.LightPink,
                     System.DateTime.Now,
                    name,
                    "Address: " + this.DisplayAddress.ToString() +
                              "\nFile name: " + this.FileName +
                              "\nDestination: " + this.DestFileName);
                }
                
                this.FireLog(log);
            }

        }
    }
}
