// Stand-in for the DM100 price sign: plays one sign on the far end of a pseudo-terminal pair.
// It reads the packets that DM100Communication sends and answers them the way its parsers read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DM100Sign
{
    public static class Program
    {
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte EOT = 0x04;
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;

        private static readonly Encoding Bytes = Encoding.GetEncoding(28591);

        private static Dictionary<string, string> prices = new Dictionary<string, string>();
        private static Dictionary<string, string> descriptions = new Dictionary<string, string>();
        private static Dictionary<int, int> mappings = new Dictionary<int, int>();
        private static string mode = "A";
        private static int intensity = 100;
        private static bool blank = false;

        public static void Main(string[] args)
        {
            using (FileStream input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                Console.WriteLine("DM100 sign ready on " + args[0]);
                List<byte> packet = new List<byte>();
                byte[] buffer = new byte[256];
                int count;
                while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (buffer[i] == STX)
                        {
                            packet.Clear();
                        }
                        packet.Add(buffer[i]);
                        if (buffer[i] == EOT)
                        {
                            byte[] reply = Answer(packet.ToArray());
                            output.Write(reply, 0, reply.Length);
                            output.Flush();
                            Console.WriteLine(Show(packet.ToArray()) + " -> " + Show(reply) + (blank ? " (blank)" : string.Empty));
                            packet.Clear();
                        }
                    }
                }
            }
        }

        private static byte[] Answer(byte[] packet)
        {
            int etx = packet.Length - 3;
            if (packet.Length < 6 || packet[0] != STX || packet[etx] != ETX)
            {
                return Reply("00", NAK, "1");
            }

            string[] fields = Bytes.GetString(packet, 1, etx - 1).Split(',');
            string command = fields[0].Length == 2 ? fields[0] : "00";
            if (Checksum(packet, etx) != packet[etx + 1])
            {
                return Reply(command, NAK, "2");
            }

            int line;
            int number;
            switch (command + fields.Length)
            {
                case "?S1":
                    string status = "1," + (prices.Count > 0 ? "1" : "0") + "," + mode + "," + intensity + ",1";
                    return Reply(command, ACK, status);

                case "!B1":
                    blank = true;
                    return Reply("00", ACK, string.Empty);

                case "!I3":
                    if ((fields[1] == "M" || fields[1] == "A") && int.TryParse(fields[2], out number))
                    {
                        mode = fields[1];
                        intensity = number;
                        return Reply("00", ACK, string.Empty);
                    }
                    break;

                case "?P2":
                    if (prices.ContainsKey(fields[1]))
                    {
                        return Reply(command, (byte)',', fields[1] + "," + prices[fields[1]]);
                    }
                    return Reply(command, NAK, "3");

                case "!P3":
                    prices[fields[1]] = fields[2];
                    blank = false;
                    return Reply("00", ACK, string.Empty);

                case "?T2":
                    if (descriptions.ContainsKey(fields[1]))
                    {
                        return Reply(command, (byte)',', fields[1] + "," + descriptions[fields[1]]);
                    }
                    return Reply(command, NAK, "3");

                case "!T4":
                    descriptions[fields[1]] = fields[2] + "," + fields[3];
                    return Reply("00", ACK, string.Empty);

                case "?M2":
                    if (int.TryParse(fields[1], out line))
                    {
                        string mapping = mappings.ContainsKey(line) ? line + "," + mappings[line] : line.ToString();
                        return Reply(command, ACK, mapping);
                    }
                    break;

                case "!M3":
                    if (int.TryParse(fields[1], out line) && int.TryParse(fields[2], out number))
                    {
                        mappings[line] = number;
                        return Reply("00", ACK, string.Empty);
                    }
                    break;
            }
            return Reply(command, NAK, "1");
        }

        private static byte[] Reply(string command, byte code, string data)
        {
            List<byte> buffer = new List<byte>();
            buffer.Add(STX);
            buffer.AddRange(Bytes.GetBytes(command));
            buffer.Add(code);
            buffer.AddRange(Bytes.GetBytes(data));
            buffer.Add(ETX);
            buffer.Add(Checksum(buffer.ToArray(), buffer.Count - 1));
            buffer.Add(EOT);
            return buffer.ToArray();
        }

        private static string Show(byte[] bytes)
        {
            StringBuilder text = new StringBuilder();
            foreach (byte b in bytes)
            {
                text.Append(b >= 0x20 && b < 0x7F ? ((char)b).ToString() : "<" + b.ToString("X2") + ">");
            }
            return text.ToString();
        }

        private static byte Checksum(byte[] packet, int etx)
        {
            byte checksum = 0x00;
            for (int i = 1; i < etx; i++)
            {
                checksum -= packet[i];
            }
            return (byte)(checksum | 0x80);
        }
    }
}
