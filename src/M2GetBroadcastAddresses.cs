/*
 * Asks the display at DisplayAddress for its enabled broadcast addresses and logs them. On
 * NO_ERROR the list appears in a green entry; on any other code a pink entry shows only the
 * address. Nothing is sent or logged while a cancellation is pending.
 */
using System;
using System.Drawing;
using V15NetLib;

namespace AutomatedScriptUtility
{
    public class M2GetBroadcastAddresses : Command
    {
        public M2GetBroadcastAddresses(byte address)
        {
            DisplayAddress = address;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;
                byte[] addresses = null;
                // addresses starts as null and is filled by ref. On success a null result logs an
                // empty list, and otherwise the bytes are joined with commas: for example, {1, 5,
                // 9} logs "Broadcast addresses: 1, 5, 9".
                iError = network.M2GetBroadcastAddresses(DisplayAddress, ref addresses);
                string details = "Address: " + DisplayAddress.ToString();
                Log log;
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(), "M2 Get Enabled Broadcast Addresses", Color.LightPink, DateTime.Now, commName, details);
                else
                    log = new Log("OK", "M2 Get Enabled Broadcast Addresses", Color.LightGreen, DateTime.Now, commName,
                        details + "\nBroadcast addresses: " + (addresses == null ? "" : string.Join(", ", addresses)));
                FireLog(log);
            }
        }
    }
}
