/*
 * Starts the schedule on the display at DisplayAddress in the chosen RunScheduleMode and fires one
 * Log describing the outcome. The mode is shown as a readable label from GetOption. Nothing is
 * sent while frmMain.cancellationPending is set.
 */
using System;
using V15NetLib;

namespace AutomatedScriptUtility
{
    public class MDCRunSchedule : Command
    {
        /// <summary>
        /// Passed unchanged to MdcRunSchedule; GetOption only affects how it appears in the log.
        /// </summary>
        RunScheduleMode option;

        public RunScheduleMode Option
        {
            get
            {
                return this.option;
            }
            set
            {
                this.option = value;
            }
        }

        public MDCRunSchedule(Byte address, RunScheduleMode option)
        {
            this.DisplayAddress = address;
            this.Option = option;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (!frmMain.cancellationPending)
            {
                string name = this.CommName;
                // The returned code picks the log color: light pink for any error, light green for
                // NO_ERROR.
                iError = network.MdcRunSchedule(this.DisplayAddress, this.Option);
                // The timestamp is taken once after the call and shared by whichever log is built.
                DateTime timestamp = DateTime.Now;

               

                Log log;
                if (iError != V15NetError.NO_ERROR)
                {
                    log = new Log(iError.ToString(),
                                                          "MDC Run Schedule",
                                                          System.Drawing.Color.LightPink,
                                                          timestamp,
                                                          name,
                                                          "Address: " + this.DisplayAddress.ToString() +
                                                          "\nOption: " + GetOption());
                }
                else
                {
                    log = new Log("OK",
                                       "MDC Run Schedule",
                                       System.Drawing.Color.LightGreen,
                                       timestamp,
                                       name,
                                       "Address: " + this.DisplayAddress.ToString() +
                                       "\nOption: " + GetOption());
                }
                this.FireLog(log);
            }
        }

        /// <summary>
        /// Maps the two known modes to "Immediate" and "Normal". Any other value yields an empty
        /// string, so the log line reads just "Option: ".
        /// </summary>
        public string GetOption()
        {
            if (Option == RunScheduleMode.RunScheduleImmediate)
                return "Immediate";
            else if (Option == RunScheduleMode.RunScheduleNormal)
                return "Normal";
            else
                return "";

        }
    }
}
