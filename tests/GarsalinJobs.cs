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
            amplifier.Write(0x00010044, 7);
            amplifier.Write(0x00010048, 9);

            Start();

            Assert.Equal(7, host.Value("AO_CHANNEL_1_ALLARMS"));
            Assert.Equal(9, host.Value("AO_CHANNEL_2_ALLARMS"));
        }
    }
}
