/*
 * Runs every ModuleJobs fact on GARSALIN_CA_1604 with two outputs, and adds tests of alarm reads
 * and replies arriving together.
 */
using AmplifierStub;
using Crestron.Logos.SplusObjects;
using UserModule_GARSALIN_CA_1604;
using Xunit;

namespace Tests
{
    public class GarsalinJobs : ModuleJobs
    {
        public GarsalinJobs() : base(new UserModuleClass_GARSALIN_CA_1604("GARSALIN_CA_1604", "1", CrestronStringEncoding.eEncodingASCII), 2) { }

        [Fact]
        public void InitReadsTheAlarmsOfBothOutputs()
        {
            // Alarm bytes of outputs 1 and 2, which INIT is expected to read.
            amplifier.Write(0x00010044, 7);
            amplifier.Write(0x00010048, 9);

            Start();

            Assert.Equal(7, host.Value("AO_CHANNEL_1_ALLARMS"));
            Assert.Equal(9, host.Value("AO_CHANNEL_2_ALLARMS"));
        }

        [Fact]
        public void RepliesArrivingTogetherAreEachParsed()
        {
            Start();

            // One Send carries two whole frames, mute reads of Output(1) and Output(2), so the RX$
            // handlers run once for both.
            host.Send("RX$", Amplifier.Reply("\0\0\u00AA\u0016R\u0040\0\u0004\0\u0001\0\0\0", "\u0001")
                + Amplifier.Reply("\0\0\u00AA\u0017R\u0080\0\u0004\0\u0001\0\0\0", "\u0001"));

            Assert.Equal(1, host.Value("FB_MUTE_ON_OUTPUT_1"));
            Assert.Equal(1, host.Value("FB_MUTE_ON_OUTPUT_2"));
        }
    }
}
