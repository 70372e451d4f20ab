/*
 * Control bytes that frame every packet and reply, plus the high-bit mask GetChecksum ORs into
 * each checksum.
 */
namespace AutomatedScriptUtility
{
    public static class DM100Constants
    {
        public static byte STX = 0x02;

        public static byte ETX = 0x03;

        public static byte EOT = 0x04;

        public static byte ACK = 0x06;

        public static byte NAK = 0x15;

        public static byte seventhBit = 0x80;
    }
}
