/*
 * Sets the price of ProductId on a DM100 device and logs the product id and price that were sent,
 * adding the device's error description on failure. Nothing runs when cancellation is pending.
 */
using System;
using V15NetLib;
using System.Drawing;

namespace AutomatedScriptUtility.DM100_Commands
{
    public class DM100SetProductPrice : Command
    {

        public string ProductId { get; set; }
        public string Price { get; set; }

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
                // Price is sent as the script's string, without numeric parsing or formatting
                // here.
                result = comm.SetPrice(this.ProductId, this.Price);
            }
            finally
            {
                // Closing in finally frees the port even when Open or SetPrice throws.
                comm.Close();
            }

            Log log = null;
            // ToString on these string properties returns the same text, so the log shows the
            // values exactly as sent.
            string commandDetails = "Product Id: " + this.ProductId.ToString() + Environment.NewLine;
            commandDetails += "Price: " + this.Price.ToString() + Environment.NewLine;
            if (result.HasError == false)
            {
                log = new Log("OK", "DM100 Set Product Price", Color.LightGreen, time, commandName, commandDetails);
            }
            else
            {
                commandDetails += "Error: " + result.ErrorDescription;
                log = new Log("Error", "DM100 Set Product Price", Color.LightPink, time, commandName, commandDetails);
            }
            FireLog(log);
            }
        }     
    }
}
