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
            byte[] bytes = math.DbToLinear(65).Select(c => (byte)c).ToArray();

            Assert.Equal(0.4732, BitConverter.ToSingle(bytes, 0), 4);
        }

        [Fact]
        public void LinearToDbGivesTheAttenuationInTenths()
        {
            string bytes = math.DbToLinear(65);

            Assert.Equal(65, math.LinearToDB(bytes[0], bytes[1], bytes[2], bytes[3]));
            Assert.Equal(0, math.LinearToDB(0x00, 0x00, 0x80, 0x3F));
        }
    }
}
