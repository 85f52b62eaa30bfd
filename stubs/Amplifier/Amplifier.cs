// Stand-in for the amplifier on the serial line: it answers the modules' frames from a
// byte-addressed memory. Frames: 0x02, the payload and its CRC-16 (poly 0x1021, start 0, low
// byte first) with 0x02, 0x03 and 0x1B escaped as 0x1B + (byte + 0x40), 0x03.
using System;
using System.Collections.Generic;
using System.Text;
using Crestron.Logos.SplusObjects;
using SabreTools.Hashing;

namespace AmplifierStub
{
    public class Amplifier
    {
        readonly Dictionary<uint, byte> memory = new Dictionary<uint, byte>();

        /// <summary>
        /// Powered off, every output unmuted, each output's gain register holding 1.0, alarms zero.
        /// </summary>
        public Amplifier()
        {
            foreach (uint gain in new uint[] { 0x00040044, 0x00040084, 0x000400C4, 0x00040104 })
                Write(gain, BitConverter.GetBytes(1.0f));
        }

        public void Write(uint address, params byte[] data)
        {
            lock (memory)
            {
                for (int i = 0; i < data.Length; i++)
                    memory[address + (uint)i] = data[i];
            }
        }

        public byte[] Read(uint address, int count)
        {
            byte[] data = new byte[count];
            lock (memory)
            {
                for (int i = 0; i < count; i++)
                    memory.TryGetValue(address + (uint)i, out data[i]);
            }
            return data;
        }

        /// <summary>
        /// Joins the amplifier to a module's serial line: each frame on TX$ is answered on RX$, one
        /// frame at a time.
        /// </summary>
        public void Join(ControlSystem host)
        {
            host.OutputChanged += (name, value) =>
            {
                if (name != "TX$")
                    return;
                lock (memory)
                {
                    string reply = Answer((string)value);
                    if (reply != null)
                        host.Send("RX$", reply);
                }
            };
        }

        /// <summary>
        /// Carries out a request frame (ID, 'R' or 'W', address, count, data for a write) and gives
        /// the reply frame; null for a frame whose CRC does not match. The frame ends at its first
        /// 0x03, as a receiver on the serial line reads it.
        /// </summary>
        public string Answer(string frame)
        {
            string body = Unescape(frame.Substring(1, frame.IndexOf('\u0003') - 1));
            string payload = body.Substring(0, body.Length - 2);
            if (Crc(payload) != body.Substring(body.Length - 2))
                return null;
            byte[] bytes = Bytes(payload);
            uint address = BitConverter.ToUInt32(bytes, 5);
            string data = "";
            if (payload[4] == 'W')
                Write(address, Bytes(payload.Substring(13)));
            else
                data = Text(Read(address, (int)BitConverter.ToUInt32(bytes, 9)));
            return Reply(payload.Substring(0, 13), data);
        }

        /// <summary>
        /// A reply frame: five header bytes, the request's ID, op, address and count, then the data.
        /// </summary>
        public static string Reply(string request, string data)
        {
            string body = "\0\0\0\0\0" + request + data;
            return "\u0002" + Escape(body + Crc(body)) + "\u0003";
        }

        static string Crc(string text)
        {
            return Text(HashTool.GetByteArrayHashArray(Bytes(text), HashType.CRC16_XMODEM));
        }

        static string Escape(string text)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in text)
            {
                if (c == 0x02 || c == 0x03 || c == 0x1B)
                    escaped.Append((char)0x1B).Append((char)(c + 0x40));
                else
                    escaped.Append(c);
            }
            return escaped.ToString();
        }

        static string Unescape(string text)
        {
            StringBuilder plain = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
                plain.Append(text[i] == 0x1B ? (char)(text[++i] - 0x40) : text[i]);
            return plain.ToString();
        }

        static byte[] Bytes(string text) { return Encoding.Latin1.GetBytes(text); }
        static string Text(byte[] bytes) { return Encoding.Latin1.GetString(bytes); }
    }
}
