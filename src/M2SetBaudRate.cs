/*
 * Sends one M2SetBaudRate request to DisplayAddress with the stored rate and flag. It logs "OK" on
 * light green for NO_ERROR, or otherwise the error's name on light pink, with all three values in
 * the details. Nothing is sent or logged while a cancellation is pending.
 */
using System;
using System.Drawing;
using V15NetLib;

namespace AutomatedScriptUtility
{
    public class M2SetBaudRate : Command
    {
        public int BaudRate { get; set; }
        /// <summary>
        /// Passed as the third argument of M2SetBaudRate, after the rate itself.
        /// </summary>
        public bool OverrideRate { get; set; }

        public M2SetBaudRate(byte address, int baudRate, bool overrideRate)
        {
            DisplayAddress = address;
            BaudRate = baudRate;
            OverrideRate = overrideRate;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;
                iError = network.M2SetBaudRate(DisplayAddress, BaudRate, OverrideRate);
                // OverrideRate appears in the log under the label "Apply rate", not under its
                // property name.
                string details = "Address: " + DisplayAddress.ToString() + "\nBaud rate: " + BaudRate.ToString() + "\nApply rate: " + OverrideRate.ToString();
                Log log;
                if (iError != V15NetError.NO_ERROR)
                    log = new Log(iError.ToString(), "M2 Set Baud Rate", Color.LightPink, DateTime.Now, commName, details);
                else
                    log = new Log("OK", "M2 Set Baud Rate", Color.LightGreen, DateTime.Now, commName, details);
                FireLog(log);
            }
        }
    }
}
