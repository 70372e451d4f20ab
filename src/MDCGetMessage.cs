/*
 * Fetches one named message from the display at DisplayAddress, saves the returned bytes to
 * FileName, and passes one Log describing the outcome to FireLog. The network result decides
 * between an error log and the save attempt. A failed save replaces the OK log with "Unable to
 * retrieve message". Nothing happens while frmMain.cancellationPending is set.
 */
using System;
using V15NetLib;
using System.IO;

namespace AutomatedScriptUtility
{
    public class MDCGetMessage : Command
    {
        string messageName;
        string fileName;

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

        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        public MDCGetMessage(Byte address, string messageName, string fileName)
        {
            this.DisplayAddress = address;
            this.MessageName = messageName;
            this.FileName = fileName;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (!frmMain.cancellationPending)
            {
                string name = this.CommName;
                object message;
                // message is an untyped out value; on success it is cast to byte[] for the writer
                // below.
                iError = network.MdcGetMessage(this.DisplayAddress, this.MessageName, out message);

                // Taken after the call returns, so the log time marks completion rather than the
                // start of the request.
                DateTime timestamp = DateTime.Now;
                Log log;
                if (iError == V15NetError.NO_ERROR)
                {
                    FileStream fs = null;
                    try
                    {
                        // FileMode.Create overwrites an existing file at the same path.
                        fs = new FileStream(this.FileName, FileMode.Create, FileAccess.ReadWrite);
                        BinaryWriter bw = new BinaryWriter(fs);
                        bw.Write((byte[])message);
                        bw.Close();
                        fs.Close();

                        // Built only after both streams are closed, so OK means the bytes were
                        // written to the file.
                        log = new Log("OK",
                            "MDC Get Message",
                            System.Drawing.Color.LightGreen,
                            timestamp,
                            name,
                            "Address: " + DisplayAddress.ToString() + "\nMessage: " + MessageName.ToString());
                    }
                    catch (Exception ex)
                    {
                        // fs is null when opening the file failed, so only a stream that was
                        // opened is closed.
                        if (fs != null)
                            fs.Close();
                        // Covers both a failed cast of message and any file error, and the time is
                        // read fresh here instead of using timestamp.
                        log = new Log("Unable to retrieve message",
                            "MDC Get Message",
                           System.Drawing.Color.LightPink,
                           System.DateTime.Now,
                            name,
                            "Address: " + DisplayAddress.ToString() + "\nMessage: " + MessageName.ToString());
                    }

                }
                else
                {
                    log = new Log(iError.ToString(),
                        "MDC Get Message",
                       System.Drawing.Color.LightPink,
                       timestamp,
                        name,
                        "Address: " + DisplayAddress.ToString() + "\nMessage: " + MessageName.ToString());
                }

                this.FireLog(log);
            }
        }
    }
}
