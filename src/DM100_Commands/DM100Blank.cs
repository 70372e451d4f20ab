/*
 * Sends a blank command to a DM100 device over a serial port, skipping everything when
 * cancellation is pending, and logs an OK or Error entry stamped with the start time.
 */
using System;
using System.Drawing;
using V15NetLib;

namespace AutomatedScriptUtility.DM100_Commands
{
    public class DM100Blank : Command
    {
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (frmMain.cancellationPending == false)
            {
            network.Disconnect();
            string commandName = CommName;

            DateTime time = DateTime.Now;
            // A ComPortName of "3" gives port "COM3"; device calls on this connection get an
            // eight-second timeout.
            DM100Communication comm = new DM100Communication("COM" + ComPortName, TimeSpan.FromSeconds(8));
            Response result = null;
            try
            {
                comm.Open();
                result = comm.Blank();
            }
            finally
            {
                // Runs even when Open or Blank throws, so the port is released before the
                // exception leaves Execute.
                comm.Close();
            }

            Log log = null;
            if (result.HasError == false)
            {
                log = new Log("OK", "DM100 Blank", Color.LightGreen, time, commandName, string.Empty);
            }
            else
            {
                log = new Log("Error", "DM100 Blank", Color.LightPink, time, commandName, "Error: " + result.ErrorDescription);
            }
            FireLog(log);
            }
        }
    }
}
