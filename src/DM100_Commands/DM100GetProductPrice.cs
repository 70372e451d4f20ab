/*
 * Queries a DM100 device for the price of ProductId and logs the id and price from its reply on
 * success, or the error description on failure. Nothing is sent or logged when cancellation is
 * pending.
 */
using System;
using V15NetLib;
using System.Drawing;

namespace AutomatedScriptUtility.DM100_Commands
{
    public class DM100GetProductPrice : Command
    {

        public string ProductId { get; set; }
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (frmMain.cancellationPending == false)
            {
            network.Disconnect();
            string commandName = CommName;

            DateTime time = DateTime.Now;
            // Each run opens its own connection; a port name of "1" targets "COM1" with an
            // eight-second timeout.
            DM100Communication comm = new DM100Communication("COM" + ComPortName, TimeSpan.FromSeconds(8));
            DM100GetPriceContainer result = null;
            try
            {
                comm.Open();
                result = comm.GetPrice(ProductId);
            }
            finally
            {
                comm.Close();
            }

            Log log = null;
            if (result.HasError == false)
            {
                string commandDetails = "ProductId: " + result.ProductId + Environment.NewLine;
                // The price line ends with a newline, so the success details finish with a line
                // break.
                commandDetails += "Price: " + result.Price + Environment.NewLine;
                log = new Log("OK", "DM100 Get Product Price", Color.LightGreen, time, commandName, commandDetails);
            }
            else
            {
                string commandDetails = "Error: " + result.ErrorDescription;
                log = new Log("Error", "DM100 Get Product Price", Color.LightPink, time, commandName, commandDetails);
            }
            FireLog(log);
            }
        }  
    }
}
