/*
 * Checks a counter's start and end values against the direction implied by the option code, then
 * sends a counter setup command to a display and logs the result. An invalid range is logged as a
 * pink entry and stops before any network call. A valid one is passed with all settings to the
 * network library. The log text turns the timer, count type and event type into readable labels
 * through GetTimer, GetCountType and GetEventType. The static cancellation flag on the main form
 * is checked once, at the start of Execute.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCSetCounter : Command
    {
        private V15NetLib.CounterTimerID timer;
        public V15NetLib.CounterTimerID Timer
        {
            get { return timer; }
            set { timer = value; }
        }

        /// <summary>
        /// Raw option code sent to the display; Execute also reads it to pick which start/end
        /// ordering is accepted.
        /// </summary>
        private byte option;
        public byte Option
        {
            get { return option; }
            set { option = value; }
        }

        private V15NetLib.CounterCountType countType;
        public V15NetLib.CounterCountType CountType
        {
            get { return countType; }
            set { countType = value; }
        }

        private V15NetLib.CounterEventType eventType;
        public V15NetLib.CounterEventType EventType
        {
            get { return eventType; }
            set { eventType = value; }
        }

        private short rtdOffset;
        public short RTDOffset
        {
            get { return rtdOffset; }
            set { rtdOffset = value; }
        }

        private V15NetLib.RTDJustification justification;
        public V15NetLib.RTDJustification Justification
        {
            get { return justification; }
            set { justification = value; }
        }

        private string messageName;
        public string MessageName
        {
            get { return messageName; }
            set { messageName = value; }
        }

        private int startValue;
        public int StartValue
        {
            get { return startValue; }
            set { startValue = value; }
        }

        private int endValue;
        public int EndValue
        {
            get { return endValue; }
            set { endValue = value; }
        }

        private byte countValue;
        public byte CountValue
        {
            get { return countValue; }
            set { countValue = value; }
        }

        private short countInterval;
        public short CountInterval
        {
            get { return countInterval; }
            set { countInterval = value; }
        }

        /// <summary>
        /// Stores every argument without validation. Range checking happens only in Execute, so an
        /// object with an invalid range can still be built.
        /// </summary>
        public MDCSetCounter(byte address, V15NetLib.CounterTimerID timer, byte option,
                             V15NetLib.CounterCountType countType, V15NetLib.CounterEventType eventType, short rtdOffset,
                             V15NetLib.RTDJustification justification, string messageName, int startValue, int endValue,
                             byte countValue, short countInterval)
        {
            this.DisplayAddress = address;
            this.Timer = timer;
            this.Option = option;
            this.CountType = countType;
            this.EventType = eventType;
            this.RTDOffset = rtdOffset;
            this.Justification = justification;
            this.MessageName = messageName;
            this.StartValue = startValue;
            this.EndValue = endValue;
            this.CountValue = countValue;
            this.CountInterval = countInterval;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                Log LogData;
                // Options 2, 3, 10 and 11 require a descending range; every other option value
                // requires an ascending one. Equal start and end values are rejected in both
                // cases.
                if (this.Option == 2 || this.Option == 3 || this.Option == 10 || this.Option == 11)
                {//#COUNTUP/COUNTDOWN#NUMERIC
                    // Example: option 3 with start 60 and end 0 passes, while start 0 and end 60
                    // is logged as invalid and the command returns.
                    if (this.StartValue <= this.EndValue)
                    {
                        LogData = new Log("INVALID START/END VALUES", "MDC Set Counter", Color.LightPink,
                            DateTime.Now, CName, "Start value must be greater than end value");
                        this.FireLog(LogData);
                        return;
                    }
                }
                else if (this.StartValue >= this.EndValue)
                {
                    // Example: option 0 with start 0 and end 99 passes, while start 99 and end 0,
                    // or 5 and 5, ends here.
                    LogData = new Log("INVALID START/END VALUES", "MDC Set Counter", Color.LightPink,
                        DateTime.Now, CName, "Start value must be less than end value");
                    this.FireLog(LogData);
                    return;
                }
                // Reached only after the range check passes, so the display never receives a
                // rejected range.
                iError = network.MdcSetCounter(this.DisplayAddress, this.Timer, this.Option, this.CountType,
                    this.EventType, this.RTDOffset, this.Justification, this.MessageName, this.StartValue,
                    this.EndValue, this.CountValue, this.CountInterval);
                // The timestamp is taken after the call returns, so it marks completion rather
                // than start.
                DateTime TS = DateTime.Now;
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    // Justification is sent to the display but is not included in either log text.
                    LogData = new Log(iError.ToString(), "MDC Set Counter", Color.LightPink, TS, CName,
                        "Address: " + this.DisplayAddress.ToString() + "\nTimer: " + GetTimer() + "\nOption: " 
                        + this.Option.ToString() + "\nCount type: " + GetCountType() + "\nEvent type: " + GetEventType()
                        + "\nRTD Offset: " + this.RTDOffset.ToString() + "\nMessage: " + this.MessageName 
                        + "\nStart value: " + this.StartValue.ToString() + "\nEnd value: " + this.EndValue.ToString()
                        + "\nCount value: " + this.CountValue.ToString() + "\nCount interval: " 
                        + this.CountInterval.ToString());
                }
                else
                {
                    // Success entries use the fixed text OK instead of the result code's name.
                    LogData = new Log("OK", "MDC Set Counter", Color.LightGreen, TS, CName,
                        "Address: " + this.DisplayAddress.ToString() + "\nTimer: " + GetTimer() + "\nOption: "
                        + this.Option.ToString() + "\nCount type: " + GetCountType() + "\nEvent type: " 
                        + GetEventType() + "\nRTD Offset: " + this.RTDOffset.ToString() + "\nMessage: " 
                        + this.MessageName + "\nStart value: " + this.StartValue.ToString() + "\nEnd value: " 
                        + this.EndValue.ToString() + "\nCount value: " + this.CountValue.ToString() 
                        + "\nCount interval: " + this.CountInterval.ToString());
                }
                this.FireLog(LogData);
            }
        }

        /// <summary>
        /// Converts the count type for the log; values other than the two listed become an empty
        /// string.
        /// </summary>
        public string GetCountType()
        {
            switch (CountType)
            {
                case V15NetLib.CounterCountType.CounterCountType_Counter:
                    return "Counter";
                case V15NetLib.CounterCountType.CounterCountType_Timer:
                    return "Timer";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Label for the event type: four known values are named, and anything else logs as empty
        /// text.
        /// </summary>
        public string GetEventType()
        {
            switch (EventType)
            {
                case V15NetLib.CounterEventType.CounterEventType_BlankAndRun:
                    return "Blank and Run";
                case V15NetLib.CounterEventType.CounterEventType_BlankDisplay:
                    return "Blank Display";
                case V15NetLib.CounterEventType.CounterEventType_None:
                    return "None";
                case V15NetLib.CounterEventType.CounterEventType_RunMessage:
                    return "Run Message";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Label for the timer: Timer 1 to Timer 3, otherwise empty text.
        /// </summary>
        public string GetTimer()
        {
            switch (Timer)
            {
                case V15NetLib.CounterTimerID.CounterTimerID_Timer1:
                    return "Timer 1";
                case V15NetLib.CounterTimerID.CounterTimerID_Timer2:
                    return "Timer 2";
                case V15NetLib.CounterTimerID.CounterTimerID_Timer3:
                    return "Timer 3";
                default:
                    return "";
            }
        }
    }
}
