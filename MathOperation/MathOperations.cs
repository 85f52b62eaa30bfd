using System;

namespace MathOperation
{
    public class MathOperations
    {
        public MathOperations()
        {
        }
        /// <summary>
        /// Completes the 4 byte string to send to a UShort feedback notation 
        /// in Simpl+ for real number.
        /// </summary>
        public string DbToLinear(ushort db)
        {
            // db is treated as attenuation in tenths, so 65 is 6.5 dB and gives 10^(-6.5/20),
            // about 0.4732.
            float linear = (float)Math.Pow(10, -1 * ((double)db / 10) / 20);
            byte[] bytes = BitConverter.GetBytes(linear);
            // Each char carries one byte in the order BitConverter produced.
            return "" + (char)bytes[0] + (char)bytes[1] + (char)bytes[2] + (char)bytes[3];
        }

        /// <summary>
        /// Convert a floating point (or double--they are converted into float by the time they are here) 
        /// encoded in 4 bytes as UShorts input, into a decibel value output.
        /// </summary>
        public ushort LinearToDB(ushort lsb, ushort byte3, ushort byte2, ushort msb)
        {
            byte[] bytes = new byte[4] {(byte)lsb, (byte)byte3, (byte)byte2, (byte)msb};
            float linear = BitConverter.ToSingle(bytes, 0);
            double db = 20*Math.Log10(linear);
            // The sign is dropped and the value rounded to tenths of a dB, e.g. 0.4732 gives 65.
            db = Math.Round(Math.Abs(db) * 10);
            return (ushort)db;
        }
    }

}
