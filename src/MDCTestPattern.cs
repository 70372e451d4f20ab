/*
 * Sends a test pattern choice to a display and logs it with a readable pattern name. Execute makes
 * one network call, timestamps it, and builds a pink entry when the result is an error or a green
 * OK entry otherwise. GetPattern supplies the label text for both entries. The static cancellation
 * flag on the main form is checked first, so a cancelled script sends nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCTestPattern : Command
    {
        /// <summary>
        /// Pattern selection passed unchanged to the network library; it is also the only value
        /// GetPattern reads.
        /// </summary>
        private V15NetLib.MdcDisplayTestPattern pattern;
        public V15NetLib.MdcDisplayTestPattern Pattern
        {
            get { return pattern; }
            set { pattern = value; }
        }

        public MDCTestPattern(byte address, V15NetLib.MdcDisplayTestPattern pattern)
        {
            this.DisplayAddress = address;
            this.Pattern = pattern;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
            if (!AutomatedScriptUtility.frmMain.cancellationPending)
            {
                string CName = this.CommName;
                // Address and pattern go out as stored; no check is made that the pattern is one
                // GetPattern can name.
                iError = network.MdcTestPattern(this.DisplayAddress, this.Pattern);
                Log LogData;
                DateTime TS = DateTime.Now;
                if (iError != V15NetLib.V15NetError.NO_ERROR)
                {
                    LogData = new Log(iError.ToString(), "MDC Test Pattern", Color.LightPink, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nPattern: " + GetPattern());
                }
                else
                {
                    LogData = new Log("OK", "MDC Test Pattern", Color.LightGreen, TS,
                        CName, "Address: " + this.DisplayAddress.ToString() + "\nPattern: " + GetPattern());
                }
                this.FireLog(LogData);
            }
        }

        /// <summary>
        /// Maps each of the thirteen listed pattern values to its label, used only in the log text.
        /// For example, the cycle value logs as Cycle Patterns.
        /// </summary>
        public string GetPattern()
        {
            switch (Pattern)
            {
                case V15NetLib.MdcDisplayTestPattern.MdcDisplayTestPattern_AllOff:
                    return "All Off";
                case V15NetLib.MdcDisplayTestPattern.MdcDisplayTestPattern_AllOn:
                    return "All On";
                case V15NetLib.MdcDisplayTestPattern.MdcDisplayTestPattern_Cycle:
                    return "Cycle Patterns";
                case V15NetLib.MdcDisplayTestPattern.MdcDisplayTestPattern_Logo:
                    return "Privifen Logo";
                case V15NetLib.MdcDisplayTestPattern.MdcDisplayTestPattern_EvenDiagonals:
                    return "Even Diagonals";
                case V15NetLib.MdcDisplayTestPattern.MdcDisplayTestPattern_EvenHorzBars:
                    return "Even Horizontal Bars";
                case V15NetLib.MdcDisplayTestPattern.MdcDisplayTestPattern_EvenVertBars:
                    return "Even Vertical Bars";
                case V15NetLib.MdcDisplayTestPattern.MdcDisplayTestPattern_OddDiagonals:
                    return "Odd Diagonals";
                case V15NetLib.MdcDisplayTestPattern.MdcDisplayTestPattern_OddHorzBars:
                    return "Odd Horizontal Bars";
                case V15NetLib.MdcDisplayTestPattern.MdcDisplayTestPattern_OddVertBars:
                    return "Odd Vertical Bars";
                case V15NetLib.MdcDisplayTestPattern.MdcDisplayTestPattern_RotateColumns:
                    return "Rotate Columns";
                case V15NetLib.MdcDisplayTestPattern.MdcDisplayTestPattern_RotateRows:
                    return "Rotate Rows";
                case V15NetLib.MdcDisplayTestPattern.MdcDisplayTestPattern_StopPattern:
                    return "Stop Pattern";
                // Any other value logs as an empty pattern name, while the command itself is still
                // sent.
                default:
                    return "";
            }
        }
    }
}
