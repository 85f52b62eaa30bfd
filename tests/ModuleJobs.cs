/*
 * Base class of the xunit tests: each fact here runs once for every derived class, and each test
 * gets a new instance with a fresh amplifier and host. Output changes are logged as "NAME = value"
 * lines, with string outputs shown as hex, and tests check that log, host.Value and the
 * amplifier's memory. Each test calls Start first, then drives inputs or RX$ directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AmplifierStub;
using Crestron.Logos.SplusObjects;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs of both modules, each module joined to the host and amplifier stand-ins as the
    /// example joins it.
    /// </summary>
    public abstract class ModuleJobs
    {
        /// <summary>
        /// Address of the power byte; in a sent frame its 0x02 byte shows as 1B 42.
        /// </summary>
        protected const uint Power = 0x00020000;
        /// <summary>
        /// Unset memory reads as 0, so power and every mute start at 0.
        /// </summary>
        protected readonly Amplifier amplifier = new Amplifier();
        protected readonly ControlSystem host;
        /// <summary>
        /// Filled from the FunctionMain thread, test threads and replies, so every access holds its
        /// lock.
        /// </summary>
        readonly List<string> changes = new List<string>();
        /// <summary>
        /// Output count of the module under test, used to bound the per-output loops.
        /// </summary>
        readonly int outputs;

        /// <summary>
        /// The log handler is added before Join, and multicast delegates run in that order, so a
        /// TX$ frame is logged before the amplifier answers it and before any output change its
        /// reply causes.
        /// </summary>
        protected ModuleJobs(SplusObject module, int outputs)
        {
            this.outputs = outputs;
            host = new ControlSystem(module);
            host.OutputChanged += (name, value) =>
            {
                lock (changes)
                    changes.Add(name + " = " + (value is string text ? Hex(text) : value.ToString()));
            };
            amplifier.Join(host);
        }

        protected static string Hex(string text)
        {
            return BitConverter.ToString(Encoding.Latin1.GetBytes(text)).Replace('-', ' ');
        }

        /// <summary>
        /// Each output has a 0x40-byte block: n = 1 gives 0x00040040 and n = 4 gives 0x00040100.
        /// The mute byte is at the block's start and the gain float 4 bytes in.
        /// </summary>
        protected static uint Output(int n)
        {
            return 0x00040040 + 0x40 * (uint)(n - 1);
        }

        /// <summary>
        /// SpinUntil returns false once 10 s pass, which fails the test.
        /// </summary>
        protected static void WaitUntil(Func<bool> condition)
        {
            Assert.True(SpinWait.SpinUntil(condition, 10000));
        }

        // FunctionMain runs INIT, then polls while ENABLE_POLLING is high; the wait here ends
        // once INIT has run.
        protected void Start(bool polling = false)
        {
            // ENABLE_POLLING is the only start value, and storing it runs no handlers.
            host.Start(new Dictionary<string, ushort> { ["ENABLE_POLLING"] = (ushort)(polling ? 1 : 0) });
            WaitUntil(() => Changes().Contains("FB_SYSTEM_BUSY = 0"));
        }

        /// <summary>
        /// Returns a copy so callers can enumerate it while other threads still add to the log.
        /// </summary>
        protected string[] Changes()
        {
            lock (changes)
                return changes.ToArray();
        }

        /// <summary>
        /// The frames the module sent, in the order sent.
        /// </summary>
        protected string[] Sent()
        {
            return Changes().Where(change => change.StartsWith("TX$ = ")).ToArray();
        }

        [Fact]
        public void StartRunsInitWhileBusyAndReportsThePowerState()
        {
            // Written before Start so that INIT's power read finds the amplifier on.
            amplifier.Write(Power, 1);

            Start();

            // changes[1] is the first frame sent: 02, ID 00 00 AA 11, 'R', address 00 00 02 00
            // (the 02 escaped), count 1, CRC, 03.
            string[] changes = Changes();
            Assert.Equal("FB_SYSTEM_BUSY = 1", changes.First());
            // The power-state read, its CRC 0xED8A low byte first.
            Assert.Equal("TX$ = 02 00 00 AA 11 52 00 00 1B 42 00 01 00 00 00 8A ED 03", changes[1]);
            Assert.Equal("FB_SYSTEM_BUSY = 0", changes.Last());
            Assert.Equal(1, host.Value("FB_SYSTEM_IS_ON"));
            Assert.Equal(0, host.Value("FB_SYSTEM_IS_OFF"));
        }

        [Fact]
        public async Task InitPushRunsInitAgainAndDropsPowerPushesMeanwhile()
        {
            Start();
            string[] first = Sent();

            // Set runs handlers on the calling thread, so INIT runs on another thread while the
            // power pushes come from this one.
            Task init = Task.Run(() => host.Push("INIT_SYSTEM"));
            WaitUntil(() => host.Value("FB_SYSTEM_BUSY") == 1);
            host.Push("POWER_ON_SYSTEM");
            host.Push("POWER_OFF_SYSTEM");
            await init;

            // The second INIT sends the same frames as the first, and no power write appears.
            Assert.Equal(first.Concat(first), Sent());
            // The power byte keeps its unset 0.
            Assert.Equal(0, amplifier.Read(Power, 1)[0]);
        }

        [Fact]
        public void PowerPushesWriteThePowerAndFollowTheReply()
        {
            Start();

            // No wait follows: the test expects the request and its reply to be handled before
            // Push returns.
            host.Push("POWER_ON_SYSTEM");
            Assert.Equal(1, amplifier.Read(Power, 1)[0]);
            Assert.Equal(1, host.Value("FB_SYSTEM_IS_ON"));
            Assert.Equal(0, host.Value("FB_SYSTEM_IS_OFF"));

            host.Push("POWER_OFF_SYSTEM");
            Assert.Equal(0, amplifier.Read(Power, 1)[0]);
            Assert.Equal(0, host.Value("FB_SYSTEM_IS_ON"));
            Assert.Equal(1, host.Value("FB_SYSTEM_IS_OFF"));
        }

        [Fact]
        public void ToggleGoesByTheLastReportedState()
        {
            Start();
            // Turned on at the amplifier itself; the module last heard it was off.
            amplifier.Write(Power, 1);

            // Last heard state was off, so the toggle writes on, although the amplifier was
            // already on.
            host.Push("POWER_TOGGLE_SYSTEM");
            Assert.Equal(1, amplifier.Read(Power, 1)[0]);
            Assert.Equal(1, host.Value("FB_SYSTEM_IS_ON"));

            host.Push("POWER_TOGGLE_SYSTEM");
            Assert.Equal(0, amplifier.Read(Power, 1)[0]);
            Assert.Equal(1, host.Value("FB_SYSTEM_IS_OFF"));
        }

        [Fact]
        public void MutePushesWriteTheMuteAndFollowTheReply()
        {
            Start();

            for (int n = 1; n <= outputs; n++)
            {
                host.Push("MUTE_ON_OUTPUT_" + n);
                Assert.Equal(1, amplifier.Read(Output(n), 1)[0]);
                Assert.Equal(1, host.Value("FB_MUTE_ON_OUTPUT_" + n));

                host.Push("MUTE_OFF_OUTPUT_" + n);
                Assert.Equal(0, amplifier.Read(Output(n), 1)[0]);
                Assert.Equal(0, host.Value("FB_MUTE_ON_OUTPUT_" + n));
            }
        }

        [Fact]
        public void GainWritesTheFloatAndReportsItInSignedTenths()
        {
            Start();

            for (int n = 1; n <= outputs; n++)
            {
                // -65 tenths is -6.5 dB, or 0.4732 linear; the analog output holds 65471, which
                // reads as -65 once cast to short.
                host.Set("AI_OUTPUT_" + n + "_GAIN", unchecked((ushort)-65));

                Assert.Equal(0.4732, BitConverter.ToSingle(amplifier.Read(Output(n) + 4, 4), 0), 4);
                Assert.Equal(-65, (short)host.Value("AO_OUTPUT_" + n + "_GAIN"));
            }
        }

        [Fact]
        public void GainBytesThatNeedEscapesArriveIntact()
        {
            Start();

            // -3.2 dB is the float D6 1B 31 3F: 0x1B goes out as 1B 5B and comes back escaped too.
            host.Set("AI_OUTPUT_1_GAIN", unchecked((ushort)-32));

            // The test expects the write to be the next-to-last frame sent.
            Assert.Contains(" D6 1B 5B 31 3F ", Sent()[^2]);
            // Unescape restored 1B 5B to the single byte 1B.
            Assert.Equal(new byte[] { 0xD6, 0x1B, 0x31, 0x3F }, amplifier.Read(Output(1) + 4, 4));
            Assert.Equal(-32, (short)host.Value("AO_OUTPUT_1_GAIN"));

            // -7.0 dB: the write's CRC is 0x1D03, whose 0x03 goes out as 1B 43.
            host.Set("AI_OUTPUT_1_GAIN", unchecked((ushort)-70));

            // Sent low byte first, the CRC is 03 1D, so the frame ends with 1B 43, 1D and the
            // closing 03. An unescaped 03 would end the frame early, because Answer cuts it at its
            // first 0x03.
            Assert.EndsWith(" 1B 43 1D 03", Sent()[^2]);
            Assert.Equal(-70, (short)host.Value("AO_OUTPUT_1_GAIN"));
        }

        [Fact]
        public void GainOver260SendsNothing()
        {
            Start();
            int before = Sent().Length;

            // -261 tenths is one past -260, and the test expects no frame to go out.
            host.Set("AI_OUTPUT_1_GAIN", unchecked((ushort)-261));

            Assert.Equal(before, Sent().Length);
        }

        [Fact]
        public void PollingFollowsChangesMadeOnTheAmplifier()
        {
            Start(polling: true);

            // Changed behind the module's back, so only polled reads can report them.
            amplifier.Write(Power, 1);
            for (int n = 1; n <= outputs; n++)
                amplifier.Write(Output(n), 1);
            amplifier.Write(Output(1) + 4, BitConverter.GetBytes(0.4732f));

            WaitUntil(() => host.Value("FB_SYSTEM_IS_ON") == 1 && host.Value("AO_OUTPUT_1_GAIN") == unchecked((ushort)-65)
                && Enumerable.Range(1, outputs).All(n => host.Value("FB_MUTE_ON_OUTPUT_" + n) == 1));

            // Lowered, polling stops once its cycle ends: a cycle's time then passes with nothing
            // sent. Raised again, it goes on.
            host.Set("ENABLE_POLLING", 0);
            // Each try samples the count, sleeps 1.1 s and succeeds only if nothing new went out,
            // so a cycle still running just costs a retry.
            WaitUntil(() =>
            {
                int sent = Sent().Length;
                Thread.Sleep(1100);
                return Sent().Length == sent;
            });
            amplifier.Write(Power, 0);
            // 0 to 1 is a rise, so the input's push handlers run again.
            host.Set("ENABLE_POLLING", 1);
            WaitUntil(() => host.Value("FB_SYSTEM_IS_OFF") == 1);
        }

        [Fact]
        public void MuteOnlyReplyLeavesTheGain()
        {
            Start();
            int before = Changes().Length;

            // A 1-byte mute read of Output(1) with data 01.
            host.Send("RX$", Amplifier.Reply("\0\0\u00AA\u0016R\u0040\0\u0004\0\u0001\0\0\0", "\u0001"));

            // The mute feedback is the only change this reply makes.
            Assert.Equal(new[] { "FB_MUTE_ON_OUTPUT_1 = 1" }, Changes().Skip(before));
        }

        [Fact]
        public void ReplyWithAnUnknownIdChangesNothing()
        {
            Start();
            int before = Changes().Length;

            // ID 0x99 with a 12-byte read of the power address whose data holds 1 in each 4-byte
            // group; the module must ignore it.
            host.Send("RX$", Amplifier.Reply("\0\0\u00AA\u0099R\0\0\u0002\0\u000C\0\0\0", "\u0001\0\0\0\u0001\0\0\0\u0001\0\0\0"));

            Assert.Equal(before, Changes().Length);
        }
    }
}
