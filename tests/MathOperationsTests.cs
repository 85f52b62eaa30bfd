/*
 * Checks both dB conversions of MathOperations on one value: 65 tenths, or -6.5 dB, matches
 * 0.4732, since 20·log10(0.4732) ≈ -6.5.
 */
using System;
using System.Linq;
using MathOperation;
using Xunit;

namespace Tests
{
    public class MathOperationsTests
    {
        readonly MathOperations math = new MathOperations();

        [Fact]
        public void DbToLinearGivesTheFloatBytesOfTheAttenuationInTenths()
        {
            // Each char is narrowed to a byte before BitConverter decodes the float.
            byte[] bytes = math.DbToLinear(65).Select(c => (byte)c).ToArray();

            Assert.Equal(0.4732, BitConverter.ToSingle(bytes, 0), 4);
        }

        [Fact]
        public void LinearToDbGivesTheAttenuationInTenths()
        {
            // 0.4732 and 1.0 as floats, low byte first.
            Assert.Equal(65, math.LinearToDB(0xE2, 0x40, 0xF2, 0x3E));
            Assert.Equal(0, math.LinearToDB(0x00, 0x00, 0x80, 0x3F));
        }
    }
}
