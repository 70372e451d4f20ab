/*
 * Uploads a schedule file to the display at DisplayAddress in the chosen SendScheduleMode and
 * fires one Log with the outcome. The whole file is read into memory and sent under its bare file
 * name. Any exception from reading or sending is caught and logged as "Unable to send schedule".
 * GetMode supplies the readable mode label used in every log. Nothing runs while
 * frmMain.cancellationPending is set.
 */
using System;
using V15NetLib;
using System.IO;

namespace AutomatedScriptUtility
{
    public class MDCSendSchedule : Command
    {
        /// <summary>
        /// Forwarded unchanged to MdcSendSchedule; GetMode only labels it.
        /// </summary>
        SendScheduleMode mode;
        string fileName;

        public SendScheduleMode Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
                this.mode = value;
            }
        }
        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        public MDCSendSchedule(Byte address, SendScheduleMode mode, string fileName)
        {
            this.DisplayAddress = address;
            this.Mode = mode;
            this.FileName = fileName;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {

            if (!frmMain.cancellationPending)
            {
                string name = this.CommName;
                Log log;
                try
                {
                    // Only info.Name is used, so a path ending in \week.sch is sent as "week.sch".
                    FileInfo info = new FileInfo(this.FileName);
                    byte[] schedule = File.ReadAllBytes(FileName);

                    // The return code alone selects OK or error, and iError is a value parameter,
                    // so the caller sees the result only in the log.
                    iError = network.MdcSendSchedule(this.DisplayAddress, this.Mode, info.Name, schedule);
                    DateTime timestamp = DateTime.Now;
                    if (iError != V15NetError.NO_ERROR)
                    {
                        log = new Log(iError.ToString(),
                        "MDC Send Schedule",
                         System.Drawing.Color.LightPink,
                         timestamp,
                        name,
                        "Address: " + this.DisplayAddress.ToString() + "\nMode: " + this.GetMode() + "\nFile name: " + this.FileName);
                    }
                    else
                    {
                        log = new Log("OK",
                       "MDC Send Schedule",
                        System.Drawing.Color.LightGreen,
                        timestamp,
                       name,
                       "Address: " + this.DisplayAddress.ToString() + "\nMode: " + this.GetMode() + "\nFile name: " + this.FileName);
                    }
                }
                catch (Exception ex)
                {
                    // Uses a fresh time because timestamp is only assigned inside the try.
                    log = new Log("Unable to send schedule",
                    "MDC Send Schedule",
                     System.Drawing.Color.LightPink,
                     System.DateTime.Now,
                    name,
                    "Address: " + this.DisplayAddress.ToString() + "\nMode: " + this.GetMode() + "\nFile name: " + this.FileName);
                }

                this.FireLog(log);
            }

        }

        /// <summary>
        /// Three modes have labels; any other value gives an empty string, which leaves "Mode: "
        /// blank in the log.
        /// </summary>
        public string GetMode()
        {
            if (Mode == SendScheduleMode.SENDSCHED_AUTO_RUN)
                return "Auto Run";
            else if (Mode == SendScheduleMode.SENDSCHED_ENABLE_BRIGHTNESS)
                return "Enable Brightness";
            else if (Mode == SendScheduleMode.SENDSCHED_NORMAL)
                return "Normal";
            else
                return "";
        }
    }
}
