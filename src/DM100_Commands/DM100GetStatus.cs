/*
 * Reads the status of a DM100 device and logs its sign communication status, price status, dimming
 * mode, intensity and whether description text is supported, one per line. The command does
 * nothing when cancellation is pending; otherwise it drops the network link, opens the serial port
 * for a single GetStatus call, closes it even on exceptions, and fires one log.
 */
using System;
using V15NetLib;
using System.Drawing;

namespace AutomatedScriptUtility.DM100_Commands
{
    public class DM100GetStatus : Command
    {
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (frmMain.cancellationPending == false)
            {
            network.Disconnect();
            string commandName = CommName;

            DateTime time = DateTime.Now;
            DM100Communication comm = new DM100Communication("COM" + ComPortName, TimeSpan.FromSeconds(8));
            DM100StatusContainer result = null;
            try
            {
                comm.Open();
                result = comm.GetStatus();
            }
            finally
            {
                comm.Close();
            }

            Log log = null;
            if (result.HasError == false)
            {
                // Each field is converted with its own ToString, so the text shown depends on that
                // field's type.
                string commandDetails = "SignCommStatus: " + result.SignCommStatus.ToString() + Environment.NewLine;
                commandDetails += "PriceStatus: " + result.PriceStatus.ToString() + Environment.NewLine;
                commandDetails += "DimmingMode: " + result.DimmingMode.ToString() + Environment.NewLine;
                commandDetails += "Intensity: " + result.Intensity.ToString() + Environment.NewLine;
                commandDetails += "DescTextSupported: " + result.ProductDescriptionTextSupported.ToString();
               
                // Green marks success and pink marks an error, as in the other DM100 commands.
                log = new Log("OK", "DM100 Get Status", Color.LightGreen, time, commandName, commandDetails);
            }
            else
            {
                string commandDetails = "Error: " + result.ErrorDescription;
                log = new Log("Error", "DM100 Get Status", Color.LightPink, time, commandName, commandDetails);
            }
            FireLog(log);
            }
        }       
    }
}
