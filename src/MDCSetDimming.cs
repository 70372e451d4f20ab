/*
 * Sets how a display's brightness is controlled and at what level, then logs the result. Execute
 * sends the type and level, timestamps the reply, and builds pink or green log text that uses
 * GetDimmingType for a readable type name. The static cancellation flag is checked first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCSetDimming : Command
    {
        private V15NetLib.DimmingType type;
        public V15NetLib.DimmingType Type
        {
            get { return type; }
            set { type = value; }
        }

        private short level;
        /// <summary>
        /// No range check is made on the level here; it is forwarded exactly as stored.
        /// </summary>
        public short DimmingLevel
        {
            get { return level; }
            set { level = value; }
        }

        public MDCSetDimming(byte address, V15NetLib.DimmingType type, short level)
        {
            this.DisplayAddress = address;
            this.Type = type;
            this.DimmingLevel = level;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                // The result code decides the entry colour: anything other than NO_ERROR is logged
                // as a failure under its own name.
                iError = network.MdcSetDimming(this.DisplayAddress, this.Type, this.DimmingLevel);
                Log LogData;
                DateTime TS = DateTime.Now;
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Set Dimming", Color.LightPink, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nDimming type: " + GetDimmingType() 
                        + "\nDimming level: " + this.DimmingLevel.ToString());
                }
                else
                {
                    LogData = new Log("OK", "MDC Set Dimming", Color.LightGreen, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nDimming type: " + GetDimmingType() 
                        + "\nDimming level: " + this.DimmingLevel.ToString());
                }
                this.FireLog(LogData);
            }
        }

        /// <summary>
        /// Readable name for the dimming type: Auto, Manual or Schedule, and an empty string for
        /// any other value.
        /// </summary>
        public string GetDimmingType()
        {
            switch (Type)
            {
                case V15NetLib.DimmingType.DIM_AUTO:
                    return "Auto";
                case V15NetLib.DimmingType.DIM_MANUAL:
                    return "Manual";
                case V15NetLib.DimmingType.DIM_SCHEDULE:
                    return "Schedule";
                default:
                    return "";
            }
        }
    }
}
