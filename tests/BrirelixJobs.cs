/*
 * Runs every ModuleJobs fact on BRIRELIX with four outputs, and adds a test of its alarm replies.
 */
using AmplifierStub;
using Crestron.Logos.SplusObjects;
using UserModule_BRIRELIX;
using Xunit;

namespace Tests
{
    public class BrirelixJobs : ModuleJobs
    {
        public BrirelixJobs() : base(new UserModuleClass_BRIRELIX("BRIRELIX", "1", CrestronStringEncoding.eEncodingASCII), 4) { }

        [Fact]
        public void AlarmRepliesSetTheAlarmsOfTheirOutput()
        {
            Start();
            string[] ids = { "\u001A", "\u001B", "\u001C", "\u001E" };

            for (int n = 1; n <= 4; n++)
            {
                // Only the ID's last byte differs; 0x1B, used for n = 2, is escaped. Alarm value
                // 10 + n sits in data byte 4.
                host.Send("RX$", Amplifier.Reply("\0\0\u00AA" + ids[n - 1] + "R\u0040\0\u0001\0\u0010\0\0\0", "\0\0\0\0" + (char)(10 + n) + "\0\0\0"));

                Assert.Equal(10 + n, host.Value("AO_CHANNEL_" + n + "_ALLARMS"));
            }
        }
    }
}
