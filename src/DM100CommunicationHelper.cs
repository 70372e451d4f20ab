/*
 * Builds each outgoing packet as a byte array with one frame shape. The frame is STX, a two-byte
 * command, optionally a 0x2C byte followed by text fields separated by 0x2C (the comma the reply
 * parsers split on), then ETX, a checksum byte and EOT. Every builder computes the checksum over
 * the bytes gathered so far, so ETX must be appended before GetChecksum and EOT after it. Text
 * fields are converted with Encoding.Default, whose code page depends on the platform.
 * DM100Communication writes these arrays unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AutomatedScriptUtility.DM100_Commands;

namespace AutomatedScriptUtility
{
    public static class DM100CommunicationHelper
    {
        #region Public Methods

        /// <summary>
        /// The smallest frame has no separator and no fields: STX 0x3F 0x53 ETX, then checksum 0xEE
        /// and EOT, six bytes in all.
        /// </summary>
        public static byte[] GetStatusPacket()
        {
            List<byte> buffer = new List<byte>();
            buffer.Add(AutomatedScriptUtility.DM100Constants.STX);

            buffer.Add((byte)0x3F);
            buffer.Add((byte)0x53);

            buffer.Add(AutomatedScriptUtility.DM100Constants.ETX);

            byte checkSum = GetChecksum(buffer.ToArray());
            buffer.Add(checkSum);
            buffer.Add(AutomatedScriptUtility.DM100Constants.EOT);

            return buffer.ToArray();
        }

        /// <summary>
        /// Same shape as the status packet, with a different command pair.
        /// </summary>
        public static byte[] GetBlankPacket()
        {
            List<byte> buffer = new List<byte>();
            buffer.Add(AutomatedScriptUtility.DM100Constants.STX);

            buffer.Add((byte)0x21);
            buffer.Add((byte)0x42);

            buffer.Add(AutomatedScriptUtility.DM100Constants.ETX);

            byte checkSum = GetChecksum(buffer.ToArray());
            buffer.Add(checkSum);
            buffer.Add(AutomatedScriptUtility.DM100Constants.EOT);

            return buffer.ToArray();
        }

        public static byte[] GetSetIntensityPacket(Dimming mode, int level)
        {
            List<byte> buffer = new List<byte>();

            buffer.Add(AutomatedScriptUtility.DM100Constants.STX);

            buffer.Add((byte)0x21);
            buffer.Add((byte)0x49);
            buffer.Add((byte)0x2C);

            // Any mode other than auto is sent as M.
            char modeLetter = mode == Dimming.auto ? 'A' : 'M';
            buffer.Add((byte)modeLetter);
            buffer.Add((byte)0x2C);

            // level is written as decimal text, e.g. 15 adds two bytes and -1 also adds a leading
            // minus sign.
            buffer.AddRange(Encoding.Default.GetBytes(level.ToString()));
            
            buffer.Add(AutomatedScriptUtility.DM100Constants.ETX);

            byte checkSum = GetChecksum(buffer.ToArray());
            buffer.Add(checkSum);
            buffer.Add(AutomatedScriptUtility.DM100Constants.EOT);

            return buffer.ToArray();
        }

        public static byte[] GetRetrieveProductMappingPacket(string lineNumber)
        {
            List<byte> buffer = new List<byte>();

            buffer.Add(AutomatedScriptUtility.DM100Constants.STX);

            buffer.Add((byte)0x3F);
            buffer.Add((byte)0x4D);
            buffer.Add((byte)0x2C);

            // The field is written as given; an empty lineNumber leaves 0x2C directly before ETX.
            buffer.AddRange(Encoding.Default.GetBytes(lineNumber));

            buffer.Add(AutomatedScriptUtility.DM100Constants.ETX);

            byte checkSum = GetChecksum(buffer.ToArray());
            buffer.Add(checkSum);
            buffer.Add(AutomatedScriptUtility.DM100Constants.EOT);

            return buffer.ToArray();
        }

        public static byte[] GetSetProductMappingPacket(string lineNumber, string productId)
        {
            List<byte> buffer = new List<byte>();
            buffer.Add(AutomatedScriptUtility.DM100Constants.STX);

            buffer.Add((byte)0x21);
            buffer.Add((byte)0x4D);
            buffer.Add((byte)0x2C);

            // The fields follow in the order lineNumber, productId, with one separator between
            // them.
            buffer.AddRange(Encoding.Default.GetBytes(lineNumber));
            buffer.Add((byte)0x2C);

            buffer.AddRange(Encoding.Default.GetBytes(productId));

            buffer.Add(AutomatedScriptUtility.DM100Constants.ETX);

            byte checkSum = GetChecksum(buffer.ToArray());
            buffer.Add(checkSum);
            buffer.Add(AutomatedScriptUtility.DM100Constants.EOT);

            return buffer.ToArray();
        }

        public static byte[] GetProductDescription(string productId)
        {
            List<byte> buffer = new List<byte>();
            buffer.Add(AutomatedScriptUtility.DM100Constants.STX);

            // This header, 0x3F 0x54 0x2C, is one of the two that ParseData accepts when a reply
            // echoes it.
            buffer.Add((byte)0x3F);
            buffer.Add((byte)0x54);
            buffer.Add((byte)0x2C);

            buffer.AddRange(Encoding.Default.GetBytes(productId));

            buffer.Add(AutomatedScriptUtility.DM100Constants.ETX);

            byte checkSum = GetChecksum(buffer.ToArray());
            buffer.Add(checkSum);
            buffer.Add(AutomatedScriptUtility.DM100Constants.EOT);

            return buffer.ToArray();
        }

        public static byte[] SetProductDescription(string productId, string description, string abbreviation)
        {
            List<byte> buffer = new List<byte>();
            buffer.Add(AutomatedScriptUtility.DM100Constants.STX);

            buffer.Add((byte)0x21);
            buffer.Add((byte)0x54);
            buffer.Add((byte)0x2C);

            // The three fields go in the order productId, description, abbreviation, which is the
            // order ParseGetProductDescription reads them back.
            buffer.AddRange(Encoding.Default.GetBytes(productId));
            buffer.Add((byte)0x2C);

            buffer.AddRange(Encoding.Default.GetBytes(description));
            buffer.Add((byte)0x2C);

            buffer.AddRange(Encoding.Default.GetBytes(abbreviation));

            buffer.Add(AutomatedScriptUtility.DM100Constants.ETX);

            byte checkSum = GetChecksum(buffer.ToArray());
            buffer.Add(checkSum);
            buffer.Add(AutomatedScriptUtility.DM100Constants.EOT);

            return buffer.ToArray();
        }

        public static byte[] GetPrice(string productId)
        {
            List<byte> buffer = new List<byte>();
            buffer.Add(AutomatedScriptUtility.DM100Constants.STX);

            // This header, 0x3F 0x50 0x2C, is matched by ParseData when a reply echoes it.
            buffer.Add((byte)0x3F);
            buffer.Add((byte)0x50);
            buffer.Add((byte)0x2C);

            buffer.AddRange(Encoding.Default.GetBytes(productId));

            buffer.Add(AutomatedScriptUtility.DM100Constants.ETX);

            byte checkSum = GetChecksum(buffer.ToArray());
            buffer.Add(checkSum);
            buffer.Add(AutomatedScriptUtility.DM100Constants.EOT);

            return buffer.ToArray();
        }

        public static byte[] SetPrice(string productId, string price)
        {
            List<byte> buffer = new List<byte>();
            buffer.Add(AutomatedScriptUtility.DM100Constants.STX);

            buffer.Add((byte)0x21);
            buffer.Add((byte)0x50);
            buffer.Add((byte)0x2C);

            buffer.AddRange(Encoding.Default.GetBytes(productId));
            buffer.Add((byte)0x2C);

            // price is sent as the caller's text, without reformatting.
            buffer.AddRange(Encoding.Default.GetBytes(price));

            buffer.Add(AutomatedScriptUtility.DM100Constants.ETX);

            byte checkSum = GetChecksum(buffer.ToArray());
            buffer.Add(checkSum);
            buffer.Add(AutomatedScriptUtility.DM100Constants.EOT);

            return buffer.ToArray();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Subtracts bytes 1 through Length-2 from zero, wrapping within a byte, then sets the top
        /// bit. For the status packet, 0x3F + 0x53 = 0x92, and zero minus that wraps to 0x6E; OR
        /// 0x80 gives 0xEE.
        /// </summary>
        private static byte GetChecksum(byte[] data)
        {
            byte checkSum = 0x00;
            // The loop skips STX at index 0 and the final ETX, so callers must pass a frame that
            // already ends in ETX.
            for (int i = 1; i < data.Length - 1; i++)
            {
                checkSum -= data[i];
            }
            // With the high bit set, the checksum can never equal STX, ETX, EOT, ACK or NAK, all
            // of which are below 0x80.
            checkSum |= AutomatedScriptUtility.DM100Constants.seventhBit;

            return checkSum;
        }
        
        #endregion
    }
}
