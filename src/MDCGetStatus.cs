/*
 * Queries the status of the display at DisplayAddress. On success, every field of the returned
 * MdcStatus is formatted into a multi-line details string for an "OK" log; on failure the log
 * holds only the error name and the address. Small mapping methods turn the enum fields for color,
 * clock, Com 2 protocol and dimming into readable labels for that string. Execute does nothing
 * while frmMain.cancellationPending is set and fires one Log per run.
 */
using System;
using V15NetLib;

namespace AutomatedScriptUtility
{
    public class MDCGetStatus : Command
    {
        /// <summary>
        /// Passed by ref to MdcGetStatus, so it holds whatever status object the last call left.
        /// </summary>
        MdcStatus status;

        public MDCGetStatus(Byte address)
        {
            this.DisplayAddress = address;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (!frmMain.cancellationPending)
            {
                string name = this.CommName;

                // timestamp is taken after the call, so it records when the reply came back.
                iError = network.MdcGetStatus(this.DisplayAddress, ref this.status);
                DateTime timestamp = DateTime.Now;

                Log log;
                if (iError != V15NetError.NO_ERROR)
                {
                    log = new Log(iError.ToString(),
                       "MDC Get Status",
                       System.Drawing.Color.LightPink,
                       timestamp,
                       name,
                       "Address: " + this.DisplayAddress.ToString());
                }
                else
                {
                    // The details come entirely from GetStatus, whose first line is the address.
                    log = new Log("OK",
                        "MDC Get Status",
                        System.Drawing.Color.LightGreen,
                        timestamp,
                        name,
                        GetStatus(status));

                }
                this.FireLog(log);
            }
        }

        /// <summary>
        /// Returns null when status is null, so the OK log would then have no details text.
        /// </summary>
        public string GetStatus(MdcStatus status)
        {
            string str = null;

            if (status != null)
            {
                // Free memory uses the "0,0" format, so 1234567 becomes "1,234,567" with a comma
                // group separator, and 5 becomes "05" because the pattern forces at least two
                // digits. Temperature is labelled in degrees Fahrenheit exactly as read, with no
                // conversion.
                str = "Address: " + this.DisplayAddress.ToString()
                    + "\nDescription: " + status.bstrDisplayName
                    + "\nFirmware: " + status.nDisplayVersionMajor.ToString() + "." + status.nDisplayVersionMinor.ToString()
                    + "\nTechnology: " + status.eDisplayTechnology.ToString()
                    + "\nParam 1: " + status.nParam1.ToString()
                    + "\nParam 2: " + status.nParam2.ToString()
                    + "\nParam 3: " + status.nParam3.ToString()
                    + "\nDisplay color: " + GetColorTech(status.eColor)
                    + "\nCurrent time: " + status.dateCurrentTime.ToString()
                    + "\nLast reset: " + status.dateLastReset.ToString()
                    + "\nClock mode: " + GetClockSource(status.eClockMode)
                    + "\nFree memory: " + string.Format("{0:0,0}", status.lBytesFree)
                    + "\nError flags: " + status.byErrorFlags.ToString()
                    + "\nSerial number: " + status.lSerialNumber.ToString()
                    + "\nCom 2 Protocol: " + GetCom2Protocol(status.eCom2Protocol)
                    + "\nCom 2 Param: " + status.nCom2Parameter.ToString()
                    + "\nTemperature: " + status.nTemperature.ToString() + "°F "
                    + "\nTemperature offset: " + status.nTemperatureOffset.ToString()
                    + "\nDimming type: " + GetDimmingType(status.eDimmingType)
                    + "\nDimming level: " + status.nBrightnessLevel.ToString()
                    + "\nMessages running: " + status.bMessagesRunning.ToString()
                    + "\nSchedule running: " + status.bScheduleRunning.ToString()
                    + "\nSchedule: " + status.bstrSchedule.ToString()
                    + "\nDefault message: " + status.bstrDefaultMessage.ToString()
                    + "\nCurrent message: " + status.bstrCurrentMessage.ToString();
                    
            }
            return str;
        }

        /// <summary>
        /// Anything other than DIM_AUTO or DIM_MANUAL is reported as "Schedule", including values
        /// this method does not name.
        /// </summary>
        public string GetDimmingType(DimmingType dim)
        {
            if (dim == DimmingType.DIM_AUTO)
            {
                return "Auto";
            }
            else if (dim == DimmingType.DIM_MANUAL)
            {
                return "Manual";
            }
            else {
                return "Schedule";
            }
        }

        /// <summary>
        /// Any color other than monochrome or tricolor falls through to "RGB".
        /// </summary>
        public string GetColorTech(DisplayColor color)
        {
            if (color == DisplayColor.COLORTECH_MONOCHROME)
            {
                return "Monochrome";
            }
            else if (color == DisplayColor.COLORTECH_TRICOLOR)
            {
                return "Tricolor";
            }
            else
                return "RGB";

        }

        /// <summary>
        /// Five sources are checked by name, and every other value, not only an RTC one, prints
        /// "RTC".
        /// </summary>
        public string GetClockSource(ClockSource clock)
        {
            if (clock == ClockSource.CLOCK_50HZ)
            {
                return "50hz";
            }
            else if (clock == ClockSource.CLOCK_60HZ)
            {
                return "60hz";
            }
            else if (clock == ClockSource.CLOCK_AUTO)
            {
                return "Auto";
            }
            else if (clock == ClockSource.CLOCK_GPS)
            {
                return "GPS";
            }
            else if (clock == ClockSource.CLOCK_NTP)
            {
                return "NTP";
            }
            else
                return "RTC";

        }

        /// <summary>
        /// Any protocol other than the three checked falls through to "Standard RTD".
        /// </summary>
        public string GetCom2Protocol(Com2Protocol com)
        {
            if (com == Com2Protocol.Com2Protocol_DataView)
            {
                return "DataView";
            }
            else if(com == Com2Protocol.Com2Protocol_EncapsulatedStandardRTD)
            {
                return "Encapsulated Standard RTD";
            }
            else if(com == Com2Protocol.Com2Protocol_EnhancedRTD)
            {
                return "Enhanced RTD";
            }
            else 
                return "Standard RTD";
        }
    }
}
