/*
 * Writes a product description and abbreviation for ProductId to a DM100 device over the serial
 * port and logs the three values with the result. The network connection is disconnected first,
 * and the port is closed in a finally block whatever the call does.
 */
using System;
using V15NetLib;
using System.Drawing;

namespace AutomatedScriptUtility.DM100_Commands
{
    public class DM100SetProductDescription : Command
    {

        public string ProductId { get; set; }
        public string Description { get; set; }
        public string Abbreviation { get; set; }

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
                // All three strings are passed as given; lengths or formats are not checked before
                // sending.
                result = comm.SetProductDescription(this.ProductId, this.Description, this.Abbreviation);
            }
            finally
            {
                comm.Close();
            }

            Log log = null;           
            // Built before the branch so both the OK and Error entries list the requested values;
            // the error text, when present, is appended after them.
            string commandDetails = "ProductId: " + this.ProductId + Environment.NewLine;
            commandDetails += "Description: " + this.Description + Environment.NewLine;
            commandDetails += "Abbreviation: " + this.Abbreviation + Environment.NewLine;
            if (result.HasError == false)
            {
                log = new Log("OK", "DM100 Set Product Description", Color.LightGreen, time, commandName, commandDetails);
            }
            else
            {
                commandDetails += "Error: " + result.ErrorDescription;
                log = new Log("Error", "DM100 Set Product Description", Color.LightPink, time, commandName, commandDetails);
            }
            FireLog(log);
            }
        }      
    }
}
