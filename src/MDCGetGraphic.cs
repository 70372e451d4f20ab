/*
 * Downloads one named graphic from the display at DisplayAddress and writes the returned bytes to
 * FileName, then reports the outcome in a Log passed to FireLog. Execute does nothing when
 * frmMain.cancellationPending is set. Otherwise it makes one MdcGetGraphic call and, on success,
 * saves the bytes. It then builds either a light pink log named after the error or a light green
 * "OK" log. A failure while saving produces its own "Unable to save message" log and returns
 * early, so one log is fired per run.
 */
using System;
using V15NetLib;
using System.IO;
using System.Windows;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
    public class MDCGetGraphic : Command
    {
        string graphicName;
        short width;
        short height;
        string fileName;

        public string GraphicName
        {
            get
            {
                return this.graphicName;
            }
            set 
            {
                this.graphicName = value;
            }
        }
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
        /// Stores the arguments as given; nothing is sent until Execute runs.
        /// </summary>
        public MDCGetGraphic(Byte address, string graphicName, short width, short height, string fileName)
        {
            this.DisplayAddress = address;
            this.GraphicName = graphicName;
            this.Width = width;
            this.Height = height;
            this.FileName = fileName;
        }

        /// <summary>
        /// iError is a value parameter, so the status assigned here stays local, and callers learn
        /// the outcome only through the fired log.
        /// </summary>
        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (!frmMain.cancellationPending)
            {
                string name = this.CommName;
                object bitmap;
                // Height is passed before Width in this call, and bitmap is an untyped out value
                // that the save step treats as a byte array.
                iError = network.MdcGetGraphic(this.DisplayAddress, this.GraphicName, Height, Width, out bitmap);
                if (iError == V15NetError.NO_ERROR)
                {
                    FileStream fs = null;
                    try
                    {
                        // FileMode.Create replaces any existing file at FileName, so rerunning the
                        // command overwrites the earlier download.
                        fs = new FileStream(this.FileName, FileMode.Create, FileAccess.ReadWrite);
                        BinaryWriter bw = new BinaryWriter(fs);
                        // The cast throws if bitmap is not a byte[], and that lands in the catch
                        // below like any file error.
                        bw.Write((byte[])bitmap);
                        bw.Close();
                        fs.Close();
                    }
                    catch (Exception ex)
                    {
                        // fs stays null if the FileStream constructor itself failed, so it is
                        // closed only when it was actually opened.
                        if (fs != null)
                            fs.Close();
                        Log l = new Log("Unable to save message",
                            "MDC Get Graphic",
                            System.Drawing.Color.LightPink,
                            System.DateTime.Now,
                            name,
                            "Address: " + DisplayAddress.ToString() + "\nGraphic: " + GraphicName.ToString() + "\nHeight: " + Height.ToString() + "\nWidth: " + Width.ToString() + "\n");
                        this.FireLog(l);

                        // Returning here skips the OK/error log below, so a failed save reports
                        // only this entry.
                        return;
                    }
                }

                Log log;
                DateTime timestamp = System.DateTime.Now;
                if (iError != V15NetError.NO_ERROR)
                {
                    log = new Log(iError.ToString(),
                        "MDC Get Graphic",
                        System.Drawing.Color.LightPink,
                        timestamp,
                        name,
                        "Address: " + DisplayAddress.ToString() + "\nGraphic: " + GraphicName.ToString() + "\nHeight: " + Height.ToString() + "\nWidth: " + Width.ToString());
                }
                else
                {
                    log = new Log("OK",
                        "MDC Get Graphic",
                        System.Drawing.Color.LightGreen,
                        timestamp,
                        name,
                        "Address: " + DisplayAddress.ToString() + "\nGraphic: " + GraphicName.ToString() + "\nHeight: " + Height.ToString() + "\nWidth: " + Width.ToString());
                }
                this.FireLog(log);
            }

        }
    }
}
