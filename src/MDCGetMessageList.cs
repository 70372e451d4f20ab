/*
 * Reads the message list from the display at DisplayAddress, joins the message names with commas,
 * and passes one Log with the outcome to FireLog. Execute does not check
 * frmMain.cancellationPending, so it runs even after cancellation is requested.
 */
using System;
using System.Collections.Generic;
using V15NetLib;

namespace AutomatedScriptUtility
{
    public class MDCGetMessageList : Command
    {
        /// <summary>
        /// This is a field, not a local, so it keeps the previous run's text when messageList comes
        /// back null, and that text then appears in the OK log.
        /// </summary>
        String messages;

        MdcMessageList messageList;

        public MDCGetMessageList(Byte address)
        {
            this.DisplayAddress = address;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            iError = network.MdcGetMessageList(this.DisplayAddress, ref messageList);

            DateTime timestamp = DateTime.Now;

            if (this.messageList != null)
            {
                short messageCount = messageList.nEntries;
                // Cleared before the loop so names from an earlier run are not appended to.
                this.messages = "";
                if (messageCount > 0)
                {
                    for (short i = 0; i < messageCount; i++)
                    {
                        string message = "";
                        DateTime modified = default(DateTime);
                        int size = 0;
                        bool authorized = false;
                        // Only the name feeds the output; the modified time, size and authorized
                        // flag are read and ignored.
                        messageList.GetEntry(i, ref message, ref modified, ref size, ref authorized);
                        // No separator follows the last name, so two entries x and y give "x, y".
                        if (i == (messageCount - 1))
                            this.messages += message;
                        else
                            this.messages += message + ", ";
                    }
                }
                else
                    this.messages = "No messages found";
            }

            Log log;
            if (iError != V15NetError.NO_ERROR)
            {
                log = new Log(iError.ToString(),
                "MDC Get Message List",
                System.Drawing.Color.LightPink,
                timestamp,
                CommName,
                "Address: " + DisplayAddress.ToString());
            }
            else
            {
                log = new Log("OK",
                "MDC Get Message List",
                System.Drawing.Color.LightGreen,
                timestamp,
                CommName,
                "Address: " + DisplayAddress.ToString() + "\nMessages: " + messages);
            }
            this.FireLog(log);
        }
    }
}
