/*
 * Asks a DM100 device which product is mapped to a given line and logs the product id and line
 * number it returns. It disconnects the network, uses the serial port for one request inside
 * try/finally, then raises a single log entry, all only when no cancellation is pending.
 */
using System;
using System.Drawing;
using V15NetLib;

namespace AutomatedScriptUtility.DM100_Commands
{
    public class DM100GetProductMapping : Command
    {
        public string LineNumber { get; set; }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (frmMain.cancellationPending == false)
            {
            network.Disconnect();
            string commandName = CommName;

            DateTime time = DateTime.Now;
            DM100Communication comm = new DM100Communication("COM" + ComPortName, TimeSpan.FromSeconds(8));
            DM100GetProductMappingContainer result = null;
            try
            {
                comm.Open();
                // LineNumber is passed as the string the script supplied; no parsing happens here.
                result = comm.GetProductMapping(LineNumber);
            }
            finally
            {
                comm.Close();
            }

            Log log = null;
            if (result.HasError == false)
            {
                string commandDetails = "Product Id: " + result.ProductId + Environment.NewLine;
                commandDetails += "Line number: " + result.LineNumber;
                log = new Log("OK", "DM100 Get Product Mapping", Color.LightGreen, time, commandName, commandDetails);
            }
            else
            {
                // The error entry repeats the requested LineNumber from this command rather than a
                // value from the reply, followed by the error description.
                string commandDetails = "Line number: " + LineNumber + Environment.NewLine;
                commandDetails = commandDetails + "Error: " + result.ErrorDescription;
                log = new Log("Error", "DM100 Get Product Mapping", Color.LightPink, time, commandName, commandDetails);
            }
            FireLog(log);
            }
        }
    }
}
