/*
 * Sets the dimming mode and intensity level of a DM100 device from the Mode and Level properties,
 * then logs the values sent together with the outcome. Execution is skipped entirely when
 * cancellation is pending.
 */
using System;
using System.Drawing;
using V15NetLib;

namespace AutomatedScriptUtility.DM100_Commands
{
    public class DM100SetIntensity : Command
    {
        public Dimming Mode { get; set; }
        public int Level { get; set; }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (frmMain.cancellationPending == false)
            {
            network.Disconnect();
            string commandName = CommName;

            DateTime time = DateTime.Now;
            DM100Communication comm = new DM100Communication("COM" + ComPortName, TimeSpan.FromSeconds(8));
            Response result = null;
            try
            {
                comm.Open();
                // Level goes to the device unchanged; no range check happens here.
                result = comm.SetIntensity(this.Mode, this.Level);
            }
            finally
            {
                comm.Close();
            }

            Log log = null;
            // The details record the requested Mode and Level, not values read back, so the log
            // shows what was sent even on failure; an error adds its description as the last line.
            string commandDetails = "Mode: " + Mode.ToString() + Environment.NewLine;
            commandDetails += "Level: " + this.Level.ToString() + Environment.NewLine;
            if (result.HasError == false)
            {
                log = new Log("OK", "DM100 Set Intensity", Color.LightGreen, time, commandName, commandDetails);
            }
            else
            {
                commandDetails += "Error: " + result.ErrorDescription;
                log = new Log("Error", "DM100 Set Intensity", Color.LightPink, time, commandName, commandDetails);
            }
           FireLog(log);
            }
        }      
    }
}
