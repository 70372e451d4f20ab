/*
 * Sends RTD text to the display at DisplayAddress at a given offset and length. The text comes
 * either from the Data property or from the file at DataFilePath, according to RTDType. A copy of
 * Data cut to 200 characters is prepared first for the log. A file that cannot be read gets its
 * own "Unable to open file" log and ends the run; otherwise one log reports the send result with
 * offset, length, data, path and type. Nothing runs while frmMain.cancellationPending is set.
 */
using System;
using System.Text;
using V15NetLib;
using System.IO;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCSendRTD : Command
    {
        /// <summary>
        /// Offset and Length are forwarded unchanged to MdcSendRTD in both modes; nothing here
        /// compares them with the text's size.
        /// </summary>
        short offset;
        short length; 
        string data;

        public short Offset
        {
            get
            {
                return this.offset;
            }
            set
            {
                this.offset = value;
            }
        }
        public short Length
        {
            get
            {
                return this.length;
            }
            set
            {
                this.length = value;
            }
        }
        public string Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }

        /// <summary>
        /// Used only when RTDType is FILE, but always echoed in the result log.
        /// </summary>
        public String DataFilePath { get; set; }
        public RTDDataType RTDType { get; set; }

        public MDCSendRTD(RTDDataType type, Byte address, short offset, short length, string data, string filePath)
        {
            this.DisplayAddress = address;
            this.Offset = offset;
            this.Length = length;
            this.Data = data;

            this.RTDType = type;
            this.DataFilePath = filePath;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {

            if (!frmMain.cancellationPending)
            {

                string cutdata = null; 
                // Data must be non-null even in FILE mode, since its length is read before RTDType
                // is checked. A 250-character Data logs its first 200 characters plus "...", 203
                // characters in all.
                if (this.data.Length > 200)
                {
                    cutdata = this.data.Substring(0, 200);
                    cutdata += "...";
                }
                else
                {
                    cutdata = this.data;
                }

                string name = this.CommName;

                // Only TEXT and FILE send anything. For any other RTDType no call is made, and
                // iError keeps the value passed in, which then decides the log.
                if (this.RTDType == RTDDataType.TEXT)
                {
                    iError = network.MdcSendRTD(this.DisplayAddress, this.Offset, this.Length, this.Data);
                }
                else if (this.RTDType == RTDDataType.FILE)
                {
                    string data;
                    try
                    {
                        // Bytes are decoded with the platform default encoding before sending, so
                        // non-ASCII content depends on the machine's settings.
                        data = System.Text.Encoding.Default.GetString(File.ReadAllBytes(DataFilePath));
                    }
                    catch (Exception)
                    {
                        this.FireLog(new Log("Unable to open file", "MDC Send RTD", System.Drawing.Color.LightPink, DateTime.Now, name,
                            "Address: " + this.DisplayAddress.ToString() + Environment.NewLine + "File Path: " + this.DataFilePath));
                        // Returning skips the result log, so a read failure fires only the entry
                        // above.
                        return;
                    }
                    iError = network.MdcSendRTD(this.DisplayAddress, this.Offset, this.Length, data);
                }

                DateTime timestamp = DateTime.Now;

                Log log;
                if (iError != V15NetError.NO_ERROR)
                {
                    // The Data line shows the Data property even in FILE mode, not the file's
                    // contents.
                    log = new Log(iError.ToString(),
                       "MDC Send RTD",
                       System.Drawing.Color.LightPink,
                       timestamp,
                      name,
                        "Address: " + this.DisplayAddress.ToString() +
                                               "\nOffset: " + this.Offset.ToString() +
                                               "\nLength: " + this.Length.ToString() +
                                               "\nData: " + cutdata + Environment.NewLine +
                                               "File Path: " + this.DataFilePath + Environment.NewLine +
                                               "RTD Type: " + this.RTDType.ToString());
                }
                else
                {
                    log = new Log("OK",
                       "MDC Send RTD",
                       System.Drawing.Color.LightGreen,
                       timestamp,
                      name,
                        "Address: " + this.DisplayAddress.ToString() +
                                              "\nOffset: " + this.Offset.ToString() +
                                              "\nLength: " + this.Length.ToString() +
                                              "\nData: " + cutdata + Environment.NewLine +
                                              "File Path: " + this.DataFilePath + Environment.NewLine +
                                              "RTD Type: " + this.RTDType.ToString());
                }
                this.FireLog(log);
            }

        }
    }
}
