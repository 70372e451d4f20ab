/*
 * Uploads an image file to the display at DisplayAddress together with its width, height and color
 * technology, and fires one Log with the outcome. The file is read whole into memory and sent
 * under its bare file name, stamped with the current time. Any exception from reading the file or
 * from the send lands in a single catch that logs "Unable to open graphic". GetDisplayColor turns
 * the color setting into a label for the log. Nothing runs while frmMain.cancellationPending is
 * set.
 */
using System;
using V15NetLib;
using System.IO;

namespace AutomatedScriptUtility
{
    public class MDCSendGraphic : Command
    {
        short width;
        short height;
        DisplayColor color;
        string fileName;

        public short Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }
        public short Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }
        public DisplayColor DisplayColor
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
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

        /// <summary>
        /// Values are kept as given; width and height are not checked against the file's contents.
        /// </summary>
        public MDCSendGraphic(Byte address, short width, short height, DisplayColor color, string fileName)
        {
            this.DisplayAddress = address;
            
            this.Width = width;
            this.Height = height;
            this.DisplayColor = color;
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
                    // FileInfo is used only for its Name, which drops the directory, so a path
                    // ending in \art\logo sends the name "logo".
                    FileInfo info = new FileInfo(this.FileName);
                    // Reads the entire file; a missing or locked file throws and is reported by
                    // the catch below.
                    byte[] graphic = File.ReadAllBytes(FileName);

                    // Height precedes Width in this call. System.DateTime.Now here is the time
                    // sent with the graphic and is separate from the log timestamp.
                    iError = network.MdcSendGraphic(this.DisplayAddress, info.Name, System.DateTime.Now, graphic, this.Height, this.Width, this.DisplayColor);

                    DateTime timestamp = DateTime.Now;

                    if (iError != V15NetError.NO_ERROR)
                    {
                        log = new Log(iError.ToString(),
                        "MDC Send Graphic",
                         System.Drawing.Color.LightPink,
                         timestamp,
                        name,
                        "Address: " + this.DisplayAddress.ToString() +
                        "\nFile name: " + this.FileName +
                        "\nHeight: " + this.Height.ToString() +
                        "\nWidth: " + this.Width.ToString() +
                        "\nDisplay color: " + GetDisplayColor());
                    }
                    else
                    {
                        log = new Log("OK",
                         "MDC Send Graphic",
                          System.Drawing.Color.LightGreen,
                          timestamp,
                         name,
                        "Address: " + this.DisplayAddress.ToString() +
                        "\nFile name: " + this.FileName +
                        "\nHeight: " + this.Height.ToString() +
                        "\nWidth: " + this.Width.ToString() +
                        "\nDisplay color: " + GetDisplayColor());
                    }

                }
                catch (Exception ex)
                {
                    // Besides file-opening failures, this branch also catches any exception thrown
                    // by MdcSendGraphic itself.
                    log = new Log("Unable to open graphic",
                    "MDC Send Graphic",
                     System.Drawing.Color.LightPink,
                     System.DateTime.Now,
                    name,
                        "Address: " + this.DisplayAddress.ToString() +
                        "\nFile name: " + this.FileName +
                        "\nHeight: " + this.Height.ToString() +
                        "\nWidth: " + this.Width.ToString() +
                        "\nDisplay color: " + GetDisplayColor());
                }
                // Every path above assigns log, so exactly one entry is fired per run.
                this.FireLog(log);
            }

        }

        /// <summary>
        /// Returns "" for any value other than the three named technologies.
        /// </summary>
        public string GetDisplayColor()
        {
            if (DisplayColor == DisplayColor.COLORTECH_MONOCHROME)
                return "Monochrome";
            else if (DisplayColor == DisplayColor.COLORTECH_RGB)
                return "RGB";
            else if (DisplayColor == DisplayColor.COLORTECH_TRICOLOR)
                return "Tricolor";
            else
                return "";
        }
    }
}
