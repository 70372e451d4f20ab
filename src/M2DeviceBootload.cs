/*
 * Sends the bytes of a local file in an M2 device bootload request and logs the result. Execute
 * reads the whole file named by Filename, passes it with Option and Address through
 * M2DeviceBootload, and logs one entry whose details list all four inputs. A library error gives a
 * pink entry that names the code, and any exception from reading or sending gives a pink "Unable
 * to open file" entry. Nothing happens while a cancellation is pending.
 */
using System;
using System.Drawing;
using V15NetLib;

namespace AutomatedScriptUtility
{
    public class M2DeviceBootload : Command
    {
        public byte Option { get; set; }
        /// <summary>
        /// Device address, which can be up to 65535. It is separate from the byte-sized
        /// DisplayAddress inherited from Command, which goes first in the network call.
        /// </summary>
        public ushort Address { get; set; }
        public string Filename { get; set; }
        public ushort Retries { get; set; }

        public M2DeviceBootload(byte address, byte option, ushort deviceAddress, string filename)
        {
            DisplayAddress = address;
            Option = option;
            Address = deviceAddress;
            Filename = filename;
        }

        public override void Execute(V15NetworkClass network, V15NetError iError)
        {
            if (!frmMain.cancellationPending)
            {
                string commName = CommName;
                string details = "Address: " + DisplayAddress.ToString() + "\nOption: " + Option.ToString() + "\nDevice address: " + Address.ToString() + "\nFile name: " + Filename;
                Log log;
                try
                {
                    // The entire file is read before anything is sent, so a missing or unreadable
                    // file throws here and no request goes out; the array is handed to the library
                    // as an object.
                    object data = System.IO.File.ReadAllBytes(Filename);
                    iError = network.M2DeviceBootload(DisplayAddress, Option, Address, data);
                    if (iError != V15NetError.NO_ERROR)
                        log = new Log(iError.ToString(), "M2 Device Bootload", Color.LightPink, DateTime.Now, commName, details);
                    else
                        log = new Log("OK", "M2 Device Bootload", Color.LightGreen, DateTime.Now, commName, details);
                }
                catch (Exception)
                {
                    log = new Log("Unable to open file", "M2 Device Bootload", Color.LightPink, DateTime.Now, commName, details);
                }
                FireLog(log);
            }
        }
    }
}
