// Stand-in for the SIMPL+ function library of the Crestron control system: the functions that
// the SIMPL+ modules call.
using System;
using System.Threading;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static int Length(string text) { return text.Length; }

        /// <summary>
        /// Up to length chars from a 1-based start; empty past the end.
        /// </summary>
        public static string Mid(string text, int start, int length)
        {
            if (start > text.Length)
                return "";
            return text.Substring(start - 1, Math.Min(length, text.Length - start + 1));
        }

        public static string Chr(int code) { return ((char)(code & 0xFF)).ToString(); }
        public static ushort Low(ushort value) { return (ushort)(value & 0xFF); }
        public static ushort High(ushort value) { return (ushort)(value >> 8); }
        public static bool TestForTrue(int value) { return value != 0; }
        public static int BoolToInt(bool value) { return value ? 1 : 0; }
        public static int Not(int value) { return value == 0 ? 1 : 0; }
        public static int ToSignedLongInteger(int value) { return value; }

        /// <summary>
        /// The magnitude of a 16-bit value read as signed: 65471 (-65) gives 65.
        /// </summary>
        public static ushort Abs(ushort value) { return (ushort)Math.Abs((int)(short)value); }

        public static void Delay(int milliseconds) { Thread.Sleep(milliseconds); }

        /// <summary>
        /// Removes and returns the buffer's text up to and including the delimiter; empty while
        /// the delimiter has not arrived.
        /// </summary>
        public static string Gather(string delimiter, BufferInput buffer)
        {
            string text = buffer;
            int end = text.IndexOf(delimiter, StringComparison.Ordinal);
            if (end < 0)
                return "";
            buffer.UpdateValue(text.Substring(end + delimiter.Length));
            return text.Substring(0, end + delimiter.Length);
        }

        public static void ClearBuffer(BufferInput buffer) { buffer.UpdateValue(""); }
    }
}
