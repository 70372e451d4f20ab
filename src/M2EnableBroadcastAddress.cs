/*
 * Sends one M2EnableBroadcastAddress request, to DisplayAddress, for the broadcast address held in
 * EnabledAddress. It logs "OK" on light green for NO_ERROR, or otherwise the error's name on light
 * pink, with both addresses in the details. Nothing is sent or logged while a cancellation is
 * pending.
 */
using System;
using System.Drawing;
using V15NetLib;

namespace AutomatedScriptUtility
{
    public class M2EnableBroadcastAddress : Command
    {
        public byte EnabledAddress { get; set; }

        public M2EnableBroadcastAddress(byte address, byte broadcastAddress)
        {
            DisplayAddress = address;
            EnabledAddress = broadcastAddress;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;
                // The request is made before the details are built, but the details hold only the
                // two stored addresses, so they read the same on success and on failure.
                iError = network.M2EnableBroadcastAddress(DisplayAddress, EnabledAddress);
                string details = "Address: " + DisplayAddress.ToString() + "\nBroadcast address: " + EnabledAddress.ToString();
                Log log;
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(), "M2 Enable Broadcast Address", Color.LightPink, DateTime.Now, commName, details);
                else
                    log = new Log("OK", "M2 Enable Broadcast Address", Color.LightGreen, DateTime.Now, commName, details);
                FireLog(log);
            }
        }
    }
}
