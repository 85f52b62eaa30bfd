/*
 * Drives a two-channel amplifier over a serial link. It builds framed, CRC-checked, byte-stuffed
 * commands for power, mute and gain, sends them on TX$, and turns the replies arriving on RX$ into
 * power, mute, gain and alarm feedback. Every outgoing payload goes through SENDCOMMAND, which
 * appends CRC16 of the payload, escapes the result with MAKEESCAPESEQUENCE and wraps it in 0x02
 * and 0x03. Incoming frames are split on 0x03 in the RX$ handler, unescaped, and dispatched by
 * PARSECOMMAND on a four-byte ID. FunctionMain builds the CRC table, runs INIT, then loops
 * forever, polling while ENABLE_POLLING is high; the loop and the push handlers share the ONINIT,
 * READYTORUN and POWERSTATUS flags.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;

namespace UserModule_GARSALIN_CA_1604
{
    /// <summary>
    /// Garsalin Class
    /// </summary> 
    public class UserModuleClass_GARSALIN_CA_1604 : SplusObject
    {
        ///////////////////////////////////

        #region SIMPL+ Declarations

        public class __CEvent__ : CEvent
        {
            /// <summary>
            /// Wrapper whose Reset, Set and Wait return 1 or 0 instead of a bool, so the results
            /// can be used as integers; Close just forwards to the base event.
            /// </summary>
            public __CEvent__() { }
            new public void Close() { base.Close(); }
            new public int Reset() { return base.Reset() ? 1 : 0; }
            new public int Set() { return base.Set() ? 1 : 0; }
            new public int Wait(int timeOutInMs) { return base.Wait(timeOutInMs) ? 1 : 0; }
        }
        /// <summary>
        /// Same pattern for a mutex: WaitForMutex reports success as 1 or 0, and Close and
        /// ReleaseMutex forward to the base class.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() { }
            new public void Close() { base.Close(); }
            new public void ReleaseMutex() { base.ReleaseMutex(); }
            new public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }

        /// <summary>
        /// Static, so one critical section is shared by every instance of this module class rather
        /// than one per instance.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();

        /// <summary>
        /// Returns 1 when obj is null and 0 otherwise, giving an integer result in place of a bool.
        /// </summary>
        public int IsNull(object obj) { return (obj == null) ? 1 : 0; }

        ///////////////////////////////////

        #region SIGNAL INDEXES

        const uint INIT_SYSTEM__DigitalInput__ = 0;
        const uint ENABLE_POLLING__DigitalInput__ = 1;
        const uint POWER_ON_SYSTEM__DigitalInput__ = 2;
        const uint POWER_OFF_SYSTEM__DigitalInput__ = 3;
        const uint POWER_TOGGLE_SYSTEM__DigitalInput__ = 4;
        const uint MUTE_ON_OUTPUT_1__DigitalInput__ = 5;
        const uint MUTE_OFF_OUTPUT_1__DigitalInput__ = 6;
        const uint MUTE_ON_OUTPUT_2__DigitalInput__ = 7;
        const uint MUTE_OFF_OUTPUT_2__DigitalInput__ = 8;
        /// <summary>
        /// Indexes restart at 0 for each signal kind, so RX$ and the two gain inputs share the
        /// analog-serial input numbering (RX$ is 0, the gains are 1 and 2), and TX$ is 2 among the
        /// analog-serial outputs; each constant is used to create its signal and as its key in the
        /// matching list in LogosSplusInitialize.
        /// </summary>
        const uint RX__DOLLAR____AnalogSerialInput__ = 0;
        const uint AI_OUTPUT_1_GAIN__AnalogSerialInput__ = 1;
        const uint AI_OUTPUT_2_GAIN__AnalogSerialInput__ = 2;
        const uint FB_SYSTEM_BUSY__DigitalOutput__ = 0;
        const uint FB_SYSTEM_IS_ON__DigitalOutput__ = 1;
        const uint FB_SYSTEM_IS_OFF__DigitalOutput__ = 2;
        const uint FB_MUTE_ON_OUTPUT_1__DigitalOutput__ = 3;
        const uint FB_MUTE_ON_OUTPUT_2__DigitalOutput__ = 4;
        const uint AO_CHANNEL_1_ALLARMS__AnalogSerialOutput__ = 0;
        const uint AO_CHANNEL_2_ALLARMS__AnalogSerialOutput__ = 1;
        const uint TX__DOLLAR____AnalogSerialOutput__ = 2;
        const uint AO_OUTPUT_1_GAIN__AnalogSerialOutput__ = 3;
        const uint AO_OUTPUT_2_GAIN__AnalogSerialOutput__ = 4;

        #endregion

        #region DIGITAL INPUTs

        /// <summary>
        /// A push reruns INIT at any time, repeating the startup queries and raising FB_SYSTEM_BUSY
        /// again.
        /// </summary>
        DigitalInput INIT_SYSTEM;

        /// <summary>
        /// Read on every pass of the main loop; while it is low, polling pauses, but the push and
        /// change handlers still send their commands.
        /// </summary>
        DigitalInput ENABLE_POLLING;

        DigitalInput POWER_ON_SYSTEM;

        DigitalInput POWER_OFF_SYSTEM;

        DigitalInput POWER_TOGGLE_SYSTEM;

        DigitalInput MUTE_ON_OUTPUT_1;

        DigitalInput MUTE_OFF_OUTPUT_1;

        DigitalInput MUTE_ON_OUTPUT_2;

        DigitalInput MUTE_OFF_OUTPUT_2;

        #endregion

        #region DIGITAL OUTPUTs

        /// <summary>
        /// High only while INIT runs, from before its first send until after its final wait.
        /// </summary>
        DigitalOutput FB_SYSTEM_BUSY;

        /// <summary>
        /// Set by PARSECOMMAND from bit 0 of a power reply; each branch there writes this output
        /// and FB_SYSTEM_IS_OFF as opposites.
        /// </summary>
        DigitalOutput FB_SYSTEM_IS_ON;

        DigitalOutput FB_SYSTEM_IS_OFF;

        /// <summary>
        /// Follows bit 0 of the first payload byte of a channel 1 reply, whether that reply is a
        /// short mute reply or a full status reply.
        /// </summary>
        DigitalOutput FB_MUTE_ON_OUTPUT_1;

        DigitalOutput FB_MUTE_ON_OUTPUT_2;

        #endregion

        #region ANALOG INPUTs

        /// <summary>
        /// A change sends a channel 1 gain write only when the value is at most 260, then queries
        /// the channel so AO_OUTPUT_1_GAIN follows the amplifier's reply.
        /// </summary>
        AnalogInput AI_OUTPUT_1_GAIN;

        AnalogInput AI_OUTPUT_2_GAIN;

        #endregion

        #region ANALOG OUTPUTs

        /// <summary>
        /// Holds the fifth payload byte of the channel 1 alarm reply as a raw value.
        /// </summary>
        AnalogOutput AO_CHANNEL_1_ALLARMS;

        AnalogOutput AO_CHANNEL_2_ALLARMS;

        /// <summary>
        /// Written from the channel 1 status reply as the negated result of LinearToDB, not copied
        /// from AI_OUTPUT_1_GAIN.
        /// </summary>
        AnalogOutput AO_OUTPUT_1_GAIN;

        AnalogOutput AO_OUTPUT_2_GAIN;

        #endregion

        #region STRING INPUTs

        /// <summary>
        /// Holds up to 2048 incoming bytes; the RX$ handler takes out complete frames and then
        /// clears whatever remains.
        /// </summary>
        BufferInput RX__DOLLAR__;

        #endregion

        #region STRING OUTPUTs

        /// <summary>
        /// Carries each fully framed command built by SENDCOMMAND.
        /// </summary>
        StringOutput TX__DOLLAR__;

        #endregion

        #endregion

        #region Global Variables

        /// <summary>
        /// 1 while INIT runs; while it is set, the power on and power off handlers send nothing and
        /// the main loop skips polling.
        /// </summary>
        ushort ONINIT = 0;

        /// <summary>
        /// Stays 0 until INIT finishes for the first time, so the main loop cannot poll before the
        /// startup queries have gone out.
        /// </summary>
        ushort READYTORUN = 0;

        ushort SEMAPHORE = 0;

        /// <summary>
        /// Last power state read from a power reply (1 on, 0 off). POWER_TOGGLE_SYSTEM uses it to
        /// choose between off and on, so it is only as current as the latest reply.
        /// </summary>
        ushort POWERSTATUS = 0;

        /// <summary>
        /// CRC lookup table indexed from 1: entry n holds the value for byte n - 1. This is why
        /// CRC16 adds 1 to its index and why the array has 257 slots.
        /// </summary>
        ushort[] CRC16TAB;

        CrestronString PACKET;

        /// <summary>
        /// Created in LogosSimplSharpInitialize; supplies the dB and linear conversions used when
        /// gains are sent and when they are read back.
        /// </summary>
        MathOperation.MathOperations MATH;

        /// <summary>
        /// Structure registered as the module's NVRAM in LogosSplusInitialize.
        /// </summary>
        SplusNVRAM _SplusNVRAM;

        #endregion

        #region Functions

        #region COMPUTE CRC16-CCITT

        /// <summary>
        /// Initialize CRC16 lookup table
        /// </summary>
        void INITCRCTAB(SplusExecutionContext __context__)
        {
            ushort crc = 0;
            ushort i = 0;
            ushort bit = 0;

            // For each byte value b = i - 1, b is shifted into the high byte and eight steps are
            // run: when the top bit is set, shift left and XOR 0x1021, otherwise only shift. For b
            // = 1, 0x0100 reaches 0x8000 after seven plain shifts, and the eighth step gives
            // 0x1021, stored in CRC16TAB[2].
            for (i = 1; i <= 256; i++)
            {
                crc = (ushort)((i - 1) << 8);
                for (bit = 1; bit <= 8; bit++)
                {
                    if ((crc & 0x8000) == 0x8000)
                    {
                        // The ushort cast drops the bit shifted out of the top, so every
                        // intermediate value stays within 16 bits.
                        crc = (ushort)((crc << 1) ^ 0x1021);
                    }
                    else
                    {
                        crc = (ushort)(crc << 1);
                    }
                }

                // Stored at i, one above its byte value, which matches the + 1 offset in CRC16.
                CRC16TAB[i] = (ushort)(crc & 0xFFFF);
            }
        }

        /// <summary>
        /// Compute CRC16-CCITT
        /// </summary>
        /// <param name="DATA"></param>
        /// <returns></returns>
        CrestronString CRC16(SplusExecutionContext __context__, CrestronString DATA)
        {
            ushort idx;
            ushort crc;
            ushort i;

            CrestronString RETURN = new CrestronString(CrestronStringEncoding.eEncodingASCII, 256, this);

            crc = 0;

            // Empty input returns two zero bytes, the same value the loop would give for a
            // register that stays at 0.
            if (Functions.Length(DATA) == 0)
            {
                RETURN.UpdateValue("\u0000\u0000");
                return RETURN;
            }

            // Table-driven step: the register's high byte is XORed with the next data byte (shift
            // binds tighter than ^), that value plus 1 indexes the table, and the entry is XORed
            // with the register shifted left by 8, with the cast keeping 16 bits. For the single
            // byte 0x01: idx = (0 ^ 1) + 1 = 2, and crc = 0x1021 ^ 0 = 0x1021.
            for (i = 1; i <= Functions.Length(DATA); i++)
            {
                idx = (ushort)((crc >> 8 ^ Byte(DATA, i)) + 1);
                crc = (ushort)(CRC16TAB[idx] ^ crc << 8);
            }
            crc = (ushort)(crc & 0xFFFF);
            // Low byte first, then high byte, so a CRC of 0x1021 is appended as 0x21 0x10.
            RETURN.UpdateValue(Functions.Chr(Functions.Low(crc)) + Functions.Chr(Functions.High(crc)));

            return RETURN;
        }

        #endregion

        #region BYTE STUFFING - REMOVE BYTE STUFFING

        /// <summary>
        /// Make Escape Sequence
        /// </summary>
        /// <param name="DATA"></param>
        /// <returns></returns>
        CrestronString MAKEESCAPESEQUENCE(SplusExecutionContext __context__, CrestronString DATA)
        {
            ushort i = 0;
            CrestronString RETURN = new CrestronString(CrestronStringEncoding.eEncodingASCII, 256, this);

            // Starts empty and grows by one byte per plain input byte and by two per escaped byte,
            // so the output is longer than the input by one for each escaped byte.
            RETURN.UpdateValue("");

            for (i = 1; i <= Functions.Length(DATA); i++)
            {
                // 0x02 and 0x03 are the frame start and end markers, and 0x1B the escape marker, so
                // when they appear inside the data they are sent as 0x1B followed by the byte plus
                // 0x40. For example, 0x02 becomes 0x1B 0x42.
                if (Byte(DATA, i) == 0x3 || Byte(DATA, i) == 0x2 || Byte(DATA, i) == 0x1B)
                    RETURN.UpdateValue(RETURN + Functions.Chr(0x1B) + Functions.Chr(Byte(DATA, i) + 0x40));
                else
                    RETURN.UpdateValue(RETURN + Functions.Chr(Byte(DATA, i)));
            }

            return RETURN;
        }

        /// <summary>
        /// Remove Escape Sequence
        /// </summary>
        /// <param name="DATA"></param>
        /// <returns></returns>
        CrestronString REMOVEESCAPESEQUENCE(SplusExecutionContext __context__, CrestronString DATA)
        {
            ushort i = 0;
            CrestronString RETURN = new CrestronString(CrestronStringEncoding.eEncodingASCII, 256, this);

            RETURN.UpdateValue("");

            // Reverses MAKEESCAPESEQUENCE: on 0x1B, the next byte is taken and 0x40 is subtracted
            // from it, so 0x1B 0x43 becomes 0x03; any other byte is copied unchanged.
            for (i = 1; i <= Functions.Length(DATA); i++)
            {
                if (Byte(DATA, i) == 0x1B)
                {
                    // Advancing i here, and again in the loop step, uses up both bytes of the pair
                    // in one pass.
                    i = (ushort)(i + 1);
                    RETURN.UpdateValue(RETURN + Functions.Chr(Byte(DATA, i) - 0x40));
                }
                else
                    RETURN.UpdateValue(RETURN + Functions.Chr(Byte(DATA, i)));
            }

            return RETURN;
        }

        #endregion

        #region SEND COMMAND

        /// <summary>
        /// Send Command
        /// </summary>
        ///<param name="DATA"></param>
        void SENDCOMMAND(SplusExecutionContext __context__, CrestronString DATA)
        {
            CrestronString CMD = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);

            // Frame layout is 0x02, then the payload and its CRC, escaped, then 0x03. The CRC is
            // computed over the payload before escaping.
            CMD.UpdateValue(Functions.Chr(0x02) + MAKEESCAPESEQUENCE(__context__, DATA + CRC16(__context__, DATA)) + Functions.Chr(0x03));

            // Because the payload and CRC were escaped, 0x02 and 0x03 appear unescaped only as the
            // first and last bytes of what goes out on TX$.
            TX__DOLLAR__.UpdateValue(CMD);
        }

        #endregion

        #region INITIALIZE AMPLIFIER

        /// <summary>
        /// Initialize System
        /// </summary>
        void INIT(SplusExecutionContext __context__)
        {
            CrestronString COMMAND = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);

            // ONINIT is set first, so power on and power off pushes and main-loop polling hold off
            // while the startup queries run.
            ONINIT = 1;

            FB_SYSTEM_BUSY.Value = 1;

            // This query uses the same ID as the power branch in PARSECOMMAND, so its reply sets
            // FB_SYSTEM_IS_ON, FB_SYSTEM_IS_OFF and POWERSTATUS.
            COMMAND.UpdateValue("\u0000\u0000\u00AA\u0011" + Functions.Chr(0x52) + "\u0000\u0000\u0002\u0000" +
                                "\u0001\u0000\u0000\u0000");
            SENDCOMMAND(__context__, COMMAND);
            // Pauses between sends so each request goes out on its own; replies are handled by the
            // RX$ handler and are not awaited here.
            Functions.Delay(300);

            // IDs ending 0x1A and then 0x1B match the channel 1 and channel 2 alarm branches in
            // PARSECOMMAND, which fill AO_CHANNEL_1_ALLARMS and AO_CHANNEL_2_ALLARMS.
            COMMAND.UpdateValue("\u0000\u0000\u00AA\u001A" + Functions.Chr(0x52) + "\u0040\u0000\u0001\u0000" +
                                "\u0010\u0000\u0000\u0000");
            SENDCOMMAND(__context__, COMMAND);
            Functions.Delay(300);

            COMMAND.UpdateValue("\u0000\u0000\u00AA\u001B" + Functions.Chr(0x52) + "\u0044\u0000\u0001\u0000" +
                                "\u0010\u0000\u0000\u0000");
            SENDCOMMAND(__context__, COMMAND);

            // A longer wait after the last query, before busy is cleared and polling is allowed.
            Functions.Delay(1000);

            FB_SYSTEM_BUSY.Value = 0;
            ONINIT = 0;

            // READYTORUN stays 1 afterwards, so later runs of INIT pause polling only through
            // ONINIT.
            READYTORUN = 1;
        }

        #endregion

        #region PARSE COMMAND

        /// <summary>
        /// Parse packet received by amplifier
        /// </summary>
        ///<param name="COMMAND"></param>
        void PARSECOMMAND(SplusExecutionContext __context__, CrestronString COMMAND)
        {
            CrestronString ID = new CrestronString(CrestronStringEncoding.eEncodingASCII, 4, this);
            CrestronString PAYLOAD = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2000, this);
            CrestronString LENGTH = new CrestronString(CrestronStringEncoding.eEncodingASCII, 4, this);

            ushort NUMLENGTH = 0;

            // The frame is unescaped before any offset is taken, since each escape pair would push
            // every later byte one position further on.
            COMMAND.UpdateValue(REMOVEESCAPESEQUENCE(__context__, COMMAND));

            // Fixed 1-based offsets into the unescaped frame: the four-byte ID starts at position
            // 7, the one-byte payload length is at 16 and the payload starts at 20.
            ID.UpdateValue(Functions.Mid(COMMAND, 7, 4));

            LENGTH.UpdateValue(Functions.Mid(COMMAND, 16, 1));
            // NUMLENGTH is the raw length byte, from 0 to 255, and sets how many bytes are taken
            // into PAYLOAD.
            NUMLENGTH = Byte(LENGTH, 1);
            PAYLOAD.UpdateValue(Functions.Mid(COMMAND, 20, NUMLENGTH));

            // IDs are compared with the same four-byte values used by the outgoing queries, so
            // each query's reply lands in its own branch; a frame with any other ID changes
            // nothing.
            if (ID == "\u0000\u0000\u00AA\u0011")
            {
                // Only bit 0 of the first payload byte is tested, so a first byte of 0x03 gives on
                // and 0x02 gives off.
                if (Functions.TestForTrue(Byte(PAYLOAD, 1) & 0x01))
                {
                    FB_SYSTEM_IS_OFF.Value = 0;
                    FB_SYSTEM_IS_ON.Value = 1;
                    POWERSTATUS = 1;
                }
                else
                {
                    FB_SYSTEM_IS_OFF.Value = 1;
                    FB_SYSTEM_IS_ON.Value = 0;
                    POWERSTATUS = 0;
                }
            }
            else if (ID == "\u0000\u0000\u00AA\u0016") // returned value for CH 1
            {
                // A length byte of 1 means only the mute bit is read. Otherwise the gain and mute
                // are read only when more than eight payload bytes arrived, and shorter replies
                // update nothing.
                if (NUMLENGTH == 0x01)
                    FB_MUTE_ON_OUTPUT_1.Value = (ushort)(Byte(PAYLOAD, 1) & 0x01);
                else if (Functions.Length(PAYLOAD) > 0x08)
                {
                    // Payload bytes 5 to 8 go to LinearToDB, and the result is negated before the
                    // ushort cast, so a result of -20 is shown as 20; the gain handlers likewise
                    // take an absolute value before calling DbToLinear.
                    AO_OUTPUT_1_GAIN.Value = (ushort)(-1 * MATH.LinearToDB(Byte(PAYLOAD, 5), Byte(PAYLOAD, 6), Byte(PAYLOAD, 7), Byte(PAYLOAD, 8)));
                    FB_MUTE_ON_OUTPUT_1.Value = (ushort)(Byte(PAYLOAD, 1) & 0x01);
                }
            }
            else if (ID == "\u0000\u0000\u00AA\u0017") // returned value for CH 2
            {
                if (NUMLENGTH == 0x01)
                    FB_MUTE_ON_OUTPUT_2.Value = (ushort)(Byte(PAYLOAD, 1) & 0x01);
                else if (Functions.Length(PAYLOAD) > 0x08)
                {
                    FB_MUTE_ON_OUTPUT_2.Value = (ushort)(Byte(PAYLOAD, 1) & 0x01);
                    AO_OUTPUT_2_GAIN.Value = (ushort)(-1 * MATH.LinearToDB(Byte(PAYLOAD, 5), Byte(PAYLOAD, 6), Byte(PAYLOAD, 7), Byte(PAYLOAD, 8)));
                }
            }
            else if (ID == "\u0000\u0000\u00AA\u001A") // check amplifier allarm - CH 1
            {
                // The fifth payload byte is passed through unchanged as the channel 1 alarm value;
                // no other payload byte is read here.
                AO_CHANNEL_1_ALLARMS.Value = Byte(PAYLOAD, 5);
            }
            else if (ID == "\u0000\u0000\u00AA\u001B") // check amplifier allarm - CH 2
            {
                AO_CHANNEL_2_ALLARMS.Value = Byte(PAYLOAD, 5);
            }
        }

        #endregion

        #endregion
        #region EventHandlers

        object INIT_SYSTEM_OnPush_0(Object __EventInfo__)
        {
            SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
            // Each handler follows the same pattern: SplusThreadStartCode sets up the context, any
            // exception goes to ObjectCatchHandler, and ObjectFinallyHandler runs in every case to
            // finish the event.
            try
            {
                var __context__ = SplusThreadStartCode(Data);

                // INIT waits through its delays, so this handler stays busy until the whole
                // startup sequence ends.
                INIT(__context__);
            }
            catch (System.Exception ExceptionObject)
            {
                ObjectCatchHandler(ExceptionObject);
            }
            finally
            {
                ObjectFinallyHandler(Data);
            }
            return this;
        }

        object POWER_ON_SYSTEM_OnPush_1(Object __EventInfo__)
        {
            SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
            try
            {
                var __context__ = SplusThreadStartCode(Data);

                CrestronString COMMAND = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);

                // Ignored while INIT runs. Otherwise a command with an ID ending 0x10 and a
                // trailing value of 1 is sent, then a power query whose reply updates the power
                // feedback.
                if (Functions.TestForTrue(Functions.BoolToInt(ONINIT == 0)))
                {
                    COMMAND.UpdateValue("\u0000\u0000\u00AA\u0010" + Functions.Chr(0x57) + "\u0000\u0000\u0002\u0000" +
                                        "\u0001\u0000\u0000\u0000" + "\u0001");
                    SENDCOMMAND(__context__, COMMAND);
                    COMMAND.UpdateValue("\u0000\u0000\u00AA\u0011" + Functions.Chr(0x52) + "\u0000\u0000\u0002\u0000" +
                                        "\u0001\u0000\u0000\u0000");
                    SENDCOMMAND(__context__, COMMAND);
                }
            }
            catch (System.Exception ExceptionObject)
            {
                ObjectCatchHandler(ExceptionObject);
            }
            finally
            {
                ObjectFinallyHandler(Data);
            }
            return this;
        }

        object POWER_OFF_SYSTEM_OnPush_2(Object __EventInfo__)
        {
            SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
            try
            {
                var __context__ = SplusThreadStartCode(Data);

                CrestronString COMMAND = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);

                if (Functions.TestForTrue(Functions.BoolToInt(ONINIT == 0)))
                {
                    // Same pair as power on, but the trailing value is 0.
                    COMMAND.UpdateValue("\u0000\u0000\u00AA\u0010" + Functions.Chr(0x57) + "\u0000\u0000\u0002\u0000" +
                                        "\u0001\u0000\u0000\u0000" + "\u0000");
                    SENDCOMMAND(__context__, COMMAND);
                    COMMAND.UpdateValue("\u0000\u0000\u00AA\u0011" + Functions.Chr(0x52) + "\u0000\u0000\u0002\u0000" +
                                        "\u0001\u0000\u0000\u0000");
                    SENDCOMMAND(__context__, COMMAND);
                }
            }
            catch (System.Exception ExceptionObject)
            {
                ObjectCatchHandler(ExceptionObject);
            }
            finally
            {
                ObjectFinallyHandler(Data);
            }
            return this;
        }

        object POWER_TOGGLE_SYSTEM_OnPush_3(Object __EventInfo__)
        {
            SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
            try
            {
                var __context__ = SplusThreadStartCode(Data);

                CrestronString COMMAND = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);

                // The choice rests on POWERSTATUS from the last power reply: 1 sends the off
                // command, and any other value sends on. Each branch ends with a power query, so
                // the next toggle sees the new state once the reply arrives.
                if (Functions.TestForTrue(Functions.BoolToInt(POWERSTATUS == 1)))
                {
                    COMMAND.UpdateValue("\u0000\u0000\u00AA\u0010" + Functions.Chr(0x57) + "\u0000\u0000\u0002\u0000" +
                                        "\u0001\u0000\u0000\u0000" + "\u0000");
                    SENDCOMMAND(__context__, COMMAND);
                    COMMAND.UpdateValue("\u0000\u0000\u00AA\u0011" + Functions.Chr(0x52) + "\u0000\u0000\u0002\u0000" +
                                        "\u0001\u0000\u0000\u0000");
                    SENDCOMMAND(__context__, COMMAND);
                }
                else
                {
                    COMMAND.UpdateValue("\u0000\u0000\u00AA\u0010" + Functions.Chr(0x57) + "\u0000\u0000\u0002\u0000" +
                                        "\u0001\u0000\u0000\u0000" + "\u0001");
                    SENDCOMMAND(__context__, COMMAND);
                    COMMAND.UpdateValue("\u0000\u0000\u00AA\u0011" + Functions.Chr(0x52) + "\u0000\u0000\u0002\u0000" +
                                        "\u0001\u0000\u0000\u0000");
                    SENDCOMMAND(__context__, COMMAND);
                }
            }
            catch (System.Exception ExceptionObject)
            {
                ObjectCatchHandler(ExceptionObject);
            }
            finally
            {
                ObjectFinallyHandler(Data);
            }
            return this;
        }

        object MUTE_ON_OUTPUT_1_OnPush_4(Object __EventInfo__)
        {
            SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
            try
            {
                var __context__ = SplusThreadStartCode(Data);

                CrestronString COMMAND = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);

                // Sets channel 1 mute with a trailing value of 1, then asks for channel 1 status;
                // PARSECOMMAND uses the reply ID ending 0x16 to update FB_MUTE_ON_OUTPUT_1.
                COMMAND.UpdateValue("\u0000\u0000\u00AA\u0012" + Functions.Chr(0x57) + "\u0040\u0000\u0004\u0000" +
                                    "\u0001\u0000\u0000\u0000" + "\u0001");
                SENDCOMMAND(__context__, COMMAND);
                COMMAND.UpdateValue("\u0000\u0000\u00AA\u0016" + Functions.Chr(0x52) + "\u0040\u0000\u0004\u0000" +
                                    "\u000C\u0000\u0000\u0000");
                SENDCOMMAND(__context__, COMMAND);
            }
            catch (System.Exception ExceptionObject)
            {
                ObjectCatchHandler(ExceptionObject);
            }
            finally
            {
                ObjectFinallyHandler(Data);
            }
            return this;
        }

        object MUTE_OFF_OUTPUT_1_OnPush_5(Object __EventInfo__)
        {
            SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
            try
            {
                var __context__ = SplusThreadStartCode(Data);

                CrestronString COMMAND = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);

                // Same as mute on, but with a trailing value of 0.
                COMMAND.UpdateValue("\u0000\u0000\u00AA\u0012" + Functions.Chr(0x57) + "\u0040\u0000\u0004\u0000" +
                                    "\u0001\u0000\u0000\u0000" + "\u0000");
                SENDCOMMAND(__context__, COMMAND);
                COMMAND.UpdateValue("\u0000\u0000\u00AA\u0016" + Functions.Chr(0x52) + "\u0040\u0000\u0004\u0000" +
                                    "\u000C\u0000\u0000\u0000");
                SENDCOMMAND(__context__, COMMAND);
            }
            catch (System.Exception ExceptionObject)
            {
                ObjectCatchHandler(ExceptionObject);
            }
            finally
            {
                ObjectFinallyHandler(Data);
            }
            return this;
        }

        object MUTE_ON_OUTPUT_2_OnPush_6(Object __EventInfo__)
        {
            SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
            try
            {
                var __context__ = SplusThreadStartCode(Data);

                CrestronString COMMAND = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);

                // Channel 2 uses IDs ending 0x13 and 0x17, and 0x80 in the sixth byte where
                // channel 1 uses 0x40.
                COMMAND.UpdateValue("\u0000\u0000\u00AA\u0013" + Functions.Chr(0x57) + "\u0080\u0000\u0004\u0000" +
                                    "\u0001\u0000\u0000\u0000" + "\u0001");
                SENDCOMMAND(__context__, COMMAND);
                COMMAND.UpdateValue("\u0000\u0000\u00AA\u0017" + Functions.Chr(0x52) + "\u0080\u0000\u0004\u0000" +
                                    "\u000C\u0000\u0000\u0000");
                SENDCOMMAND(__context__, COMMAND);
            }
            catch (System.Exception ExceptionObject)
            {
                ObjectCatchHandler(ExceptionObject);
            }
            finally
            {
                ObjectFinallyHandler(Data);
            }
            return this;
        }

        object MUTE_OFF_OUTPUT_2_OnPush_7(Object __EventInfo__)
        {
            SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
            try
            {
                var __context__ = SplusThreadStartCode(Data);

                CrestronString COMMAND = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);

                // Unmute for channel 2: a trailing value of 0, then the channel 2 status query.
                COMMAND.UpdateValue("\u0000\u0000\u00AA\u0013" + Functions.Chr(0x57) + "\u0080\u0000\u0004\u0000" +
                                    "\u0001\u0000\u0000\u0000" + "\u0000");
                SENDCOMMAND(__context__, COMMAND);
                COMMAND.UpdateValue("\u0000\u0000\u00AA\u0017" + Functions.Chr(0x52) + "\u0080\u0000\u0004\u0000" +
                                    "\u000C\u0000\u0000\u0000");
                SENDCOMMAND(__context__, COMMAND);
            }
            catch (System.Exception ExceptionObject)
            {
                ObjectCatchHandler(ExceptionObject);
            }
            finally
            {
                ObjectFinallyHandler(Data);
            }
            return this;
        }

        object AI_OUTPUT_1_GAIN_OnChange_8(Object __EventInfo__)
        {
            SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
            try
            {
                var __context__ = SplusThreadStartCode(Data);

                CrestronString COMMAND = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);
                CrestronString LINEARGAIN = new CrestronString(CrestronStringEncoding.eEncodingASCII, 255, this);

                // Abs of a ushort leaves the value unchanged, so this check passes 0 to 260 and
                // drops larger values without sending anything.
                if (Functions.TestForTrue(Functions.BoolToInt(Functions.TestForTrue(Functions.BoolToInt((Functions.Abs(AI_OUTPUT_1_GAIN.UshortValue) >= 0))) && Functions.TestForTrue(Functions.BoolToInt((Functions.Abs(AI_OUTPUT_1_GAIN.UshortValue) <= 260))))))
                {
                    // DbToLinear returns a string that is appended unchanged after the header, so
                    // its bytes become the gain value in the payload.
                    LINEARGAIN.UpdateValue(MATH.DbToLinear(Functions.Abs(AI_OUTPUT_1_GAIN.UshortValue)));
                    COMMAND.UpdateValue("\u0000\u0000\u00AA\u0012" + Functions.Chr(0x57) + "\u0044\u0000\u0004\u0000" +
                                        "\u0004\u0000\u0000\u0000" + LINEARGAIN);
                    SENDCOMMAND(__context__, COMMAND);
                    // The follow-up status query brings the readback, through PARSECOMMAND, into
                    // AO_OUTPUT_1_GAIN and FB_MUTE_ON_OUTPUT_1.
                    COMMAND.UpdateValue("\u0000\u0000\u00AA\u0016" + Functions.Chr(0x52) + "\u0040\u0000\u0004\u0000" +
                                        "\u000C\u0000\u0000\u0000");
                    SENDCOMMAND(__context__, COMMAND);
                }
            }
            catch (System.Exception ExceptionObject)
            {
                ObjectCatchHandler(ExceptionObject);
            }
            finally
            {
                ObjectFinallyHandler(Data);
            }
            return this;
        }

        object AI_OUTPUT_2_GAIN_OnChange_9(Object __EventInfo__)
        {
            SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
            try
            {
                var __context__ = SplusThreadStartCode(Data);

                CrestronString COMMAND = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);
                CrestronString LINEARGAIN = new CrestronString(CrestronStringEncoding.eEncodingASCII, 255, this);

                if (Functions.TestForTrue(Functions.BoolToInt(Functions.TestForTrue(Functions.BoolToInt((Functions.Abs(AI_OUTPUT_2_GAIN.UshortValue) >= 0))) && Functions.TestForTrue(Functions.BoolToInt((Functions.Abs(AI_OUTPUT_2_GAIN.UshortValue) <= 260))))))
                {
                    LINEARGAIN.UpdateValue(MATH.DbToLinear(Functions.Abs(AI_OUTPUT_2_GAIN.UshortValue)));
                    // The channel 2 gain write uses an ID ending 0x13 with 0x84 in the sixth byte,
                    // where the channel 1 write uses 0x44, and it is followed by the channel 2
                    // status query.
                    COMMAND.UpdateValue("\u0000\u0000\u00AA\u0013" + Functions.Chr(0x57) + "\u0084\u0000\u0004\u0000" +
                                        "\u0004\u0000\u0000\u0000" + LINEARGAIN);
                    SENDCOMMAND(__context__, COMMAND);
                    COMMAND.UpdateValue("\u0000\u0000\u00AA\u0017" + Functions.Chr(0x52) + "\u0080\u0000\u0004\u0000" +
                                        "\u000C\u0000\u0000\u0000");
                    SENDCOMMAND(__context__, COMMAND);
                }
            }
            catch (System.Exception ExceptionObject)
            {
                ObjectCatchHandler(ExceptionObject);
            }
            finally
            {
                ObjectFinallyHandler(Data);
            }
            return this;
        }

        object RX__DOLLAR___OnChange_10(Object __EventInfo__)
        {
            SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
            try
            {
                var __context__ = SplusThreadStartCode(Data);

                CrestronString BUFFER = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);

                // Gather returns data up to and including the first 0x03 end marker, so each call
                // gives one frame, and each frame waiting in the buffer is parsed in turn.
                BUFFER.UpdateValue(Functions.Gather(Functions.Chr(0x03), RX__DOLLAR__));
                while (Functions.Length(BUFFER) > 0)
                {
                    // PARSECOMMAND gets the whole gathered frame, markers included, and overwrites
                    // BUFFER with the unescaped copy before the next Gather replaces it.
                    PARSECOMMAND(__context__, BUFFER);
                    BUFFER.UpdateValue(Functions.Gather(Functions.Chr(0x03), RX__DOLLAR__));
                }
                // Clearing the buffer then discards any bytes left without an end marker.
                Functions.ClearBuffer(RX__DOLLAR__);
            }
            catch (System.Exception ExceptionObject)
            {
                ObjectCatchHandler(ExceptionObject);
            }
            finally
            {
                ObjectFinallyHandler(Data);
            }
            return this;
        }


        public override object FunctionMain(object __obj__)
        {
            CrestronString COMMAND = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);

            try
            {
                var __context__ = SplusFunctionMainStartCode();

                // The flags are reset before anything else, so the loop cannot poll until INIT
                // sets READYTORUN.
                POWERSTATUS = 0;

                SEMAPHORE = 0;

                READYTORUN = 0;

                // Startup waits for initialization to complete, and the CRC table must then be
                // built before INIT, because INIT's sends already call CRC16.
                WaitForInitializationComplete();
                INITCRCTAB(__context__);

                INIT(__context__);

                // The loop runs for the module's life and polls while ENABLE_POLLING is high, so
                // polling starts and stops with that input. The loop has no delay after its third
                // request, so each cycle ends right after that send.
                while (Functions.TestForTrue(1))
                {
                    if (Functions.TestForTrue(Functions.BoolToInt(Functions.TestForTrue(ENABLE_POLLING.Value) && Functions.TestForTrue(READYTORUN) && Functions.TestForTrue(Functions.Not(ONINIT)))))
                    {
                        // Power query first, then status queries for channel 1 and channel 2;
                        // their replies refresh the power, mute and gain feedback through the RX$
                        // handler.
                        COMMAND.UpdateValue("\u0000\u0000\u00AA\u0011" + Functions.Chr(0x52) + "\u0000\u0000\u0002\u0000" +
                                            "\u0001\u0000\u0000\u0000");
                        SENDCOMMAND(__context__, COMMAND);
                        Functions.Delay(300);

                        COMMAND.UpdateValue("\u0000\u0000\u00AA\u0016" + Functions.Chr(0x52) + "\u0040\u0000\u0004\u0000" +
                                            "\u000C\u0000\u0000\u0000");
                        SENDCOMMAND(__context__, COMMAND);
                        Functions.Delay(300);

                        COMMAND.UpdateValue("\u0000\u0000\u00AA\u0017" + Functions.Chr(0x52) + "\u0080\u0000\u0004\u0000" +
                                            "\u000C\u0000\u0000\u0000");
                        SENDCOMMAND(__context__, COMMAND);
                    }
                    else
                        Functions.Delay(300);
                }
            }
            catch (System.Exception ExceptionObject)
            {
                ObjectCatchHandler(ExceptionObject);
            }
            finally
            {
                ObjectFinallyHandler();
            }
            return __obj__;
        }

        public override void LogosSplusInitialize()
        {
            SocketInfo __socketinfo__ = new SocketInfo(1, this);
            InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
            _SplusNVRAM = new SplusNVRAM(this);
            // 257 slots, so indexes 1 to 256 are valid; INITCRCTAB never writes slot 0.
            CRC16TAB = new ushort[257];
            PACKET = new CrestronString(CrestronStringEncoding.eEncodingASCII, 2048, this);

            INIT_SYSTEM = new Crestron.Logos.SplusObjects.DigitalInput(INIT_SYSTEM__DigitalInput__, this);
            m_DigitalInputList.Add(INIT_SYSTEM__DigitalInput__, INIT_SYSTEM);

            ENABLE_POLLING = new Crestron.Logos.SplusObjects.DigitalInput(ENABLE_POLLING__DigitalInput__, this);
            m_DigitalInputList.Add(ENABLE_POLLING__DigitalInput__, ENABLE_POLLING);

            POWER_ON_SYSTEM = new Crestron.Logos.SplusObjects.DigitalInput(POWER_ON_SYSTEM__DigitalInput__, this);
            m_DigitalInputList.Add(POWER_ON_SYSTEM__DigitalInput__, POWER_ON_SYSTEM);

            POWER_OFF_SYSTEM = new Crestron.Logos.SplusObjects.DigitalInput(POWER_OFF_SYSTEM__DigitalInput__, this);
            m_DigitalInputList.Add(POWER_OFF_SYSTEM__DigitalInput__, POWER_OFF_SYSTEM);

            POWER_TOGGLE_SYSTEM = new Crestron.Logos.SplusObjects.DigitalInput(POWER_TOGGLE_SYSTEM__DigitalInput__, this);
            m_DigitalInputList.Add(POWER_TOGGLE_SYSTEM__DigitalInput__, POWER_TOGGLE_SYSTEM);

            MUTE_ON_OUTPUT_1 = new Crestron.Logos.SplusObjects.DigitalInput(MUTE_ON_OUTPUT_1__DigitalInput__, this);
            m_DigitalInputList.Add(MUTE_ON_OUTPUT_1__DigitalInput__, MUTE_ON_OUTPUT_1);

            MUTE_OFF_OUTPUT_1 = new Crestron.Logos.SplusObjects.DigitalInput(MUTE_OFF_OUTPUT_1__DigitalInput__, this);
            m_DigitalInputList.Add(MUTE_OFF_OUTPUT_1__DigitalInput__, MUTE_OFF_OUTPUT_1);

            MUTE_ON_OUTPUT_2 = new Crestron.Logos.SplusObjects.DigitalInput(MUTE_ON_OUTPUT_2__DigitalInput__, this);
            m_DigitalInputList.Add(MUTE_ON_OUTPUT_2__DigitalInput__, MUTE_ON_OUTPUT_2);

            MUTE_OFF_OUTPUT_2 = new Crestron.Logos.SplusObjects.DigitalInput(MUTE_OFF_OUTPUT_2__DigitalInput__, this);
            m_DigitalInputList.Add(MUTE_OFF_OUTPUT_2__DigitalInput__, MUTE_OFF_OUTPUT_2);

            FB_SYSTEM_BUSY = new Crestron.Logos.SplusObjects.DigitalOutput(FB_SYSTEM_BUSY__DigitalOutput__, this);
            m_DigitalOutputList.Add(FB_SYSTEM_BUSY__DigitalOutput__, FB_SYSTEM_BUSY);

            FB_SYSTEM_IS_ON = new Crestron.Logos.SplusObjects.DigitalOutput(FB_SYSTEM_IS_ON__DigitalOutput__, this);
            m_DigitalOutputList.Add(FB_SYSTEM_IS_ON__DigitalOutput__, FB_SYSTEM_IS_ON);

            FB_SYSTEM_IS_OFF = new Crestron.Logos.SplusObjects.DigitalOutput(FB_SYSTEM_IS_OFF__DigitalOutput__, this);
            m_DigitalOutputList.Add(FB_SYSTEM_IS_OFF__DigitalOutput__, FB_SYSTEM_IS_OFF);

            FB_MUTE_ON_OUTPUT_1 = new Crestron.Logos.SplusObjects.DigitalOutput(FB_MUTE_ON_OUTPUT_1__DigitalOutput__, this);
            m_DigitalOutputList.Add(FB_MUTE_ON_OUTPUT_1__DigitalOutput__, FB_MUTE_ON_OUTPUT_1);

            FB_MUTE_ON_OUTPUT_2 = new Crestron.Logos.SplusObjects.DigitalOutput(FB_MUTE_ON_OUTPUT_2__DigitalOutput__, this);
            m_DigitalOutputList.Add(FB_MUTE_ON_OUTPUT_2__DigitalOutput__, FB_MUTE_ON_OUTPUT_2);

            AI_OUTPUT_1_GAIN = new Crestron.Logos.SplusObjects.AnalogInput(AI_OUTPUT_1_GAIN__AnalogSerialInput__, this);
            m_AnalogInputList.Add(AI_OUTPUT_1_GAIN__AnalogSerialInput__, AI_OUTPUT_1_GAIN);

            AI_OUTPUT_2_GAIN = new Crestron.Logos.SplusObjects.AnalogInput(AI_OUTPUT_2_GAIN__AnalogSerialInput__, this);
            m_AnalogInputList.Add(AI_OUTPUT_2_GAIN__AnalogSerialInput__, AI_OUTPUT_2_GAIN);

            AO_CHANNEL_1_ALLARMS = new Crestron.Logos.SplusObjects.AnalogOutput(AO_CHANNEL_1_ALLARMS__AnalogSerialOutput__, this);
            m_AnalogOutputList.Add(AO_CHANNEL_1_ALLARMS__AnalogSerialOutput__, AO_CHANNEL_1_ALLARMS);

            AO_CHANNEL_2_ALLARMS = new Crestron.Logos.SplusObjects.AnalogOutput(AO_CHANNEL_2_ALLARMS__AnalogSerialOutput__, this);
            m_AnalogOutputList.Add(AO_CHANNEL_2_ALLARMS__AnalogSerialOutput__, AO_CHANNEL_2_ALLARMS);

            AO_OUTPUT_1_GAIN = new Crestron.Logos.SplusObjects.AnalogOutput(AO_OUTPUT_1_GAIN__AnalogSerialOutput__, this);
            m_AnalogOutputList.Add(AO_OUTPUT_1_GAIN__AnalogSerialOutput__, AO_OUTPUT_1_GAIN);

            AO_OUTPUT_2_GAIN = new Crestron.Logos.SplusObjects.AnalogOutput(AO_OUTPUT_2_GAIN__AnalogSerialOutput__, this);
            m_AnalogOutputList.Add(AO_OUTPUT_2_GAIN__AnalogSerialOutput__, AO_OUTPUT_2_GAIN);

            TX__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput(TX__DOLLAR____AnalogSerialOutput__, this);
            m_StringOutputList.Add(TX__DOLLAR____AnalogSerialOutput__, TX__DOLLAR__);

            // 2048-byte buffer for incoming data; the RX$ handler takes frames out of it with
            // Gather.
            RX__DOLLAR__ = new Crestron.Logos.SplusObjects.BufferInput(RX__DOLLAR____AnalogSerialInput__, 2048, this);
            m_StringInputList.Add(RX__DOLLAR____AnalogSerialInput__, RX__DOLLAR__);


            // Digital inputs act on push only, so releases do nothing. ENABLE_POLLING gets no
            // handler; the main loop reads it instead.
            INIT_SYSTEM.OnDigitalPush.Add(new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper(INIT_SYSTEM_OnPush_0, false));
            POWER_ON_SYSTEM.OnDigitalPush.Add(new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper(POWER_ON_SYSTEM_OnPush_1, false));
            POWER_OFF_SYSTEM.OnDigitalPush.Add(new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper(POWER_OFF_SYSTEM_OnPush_2, false));
            POWER_TOGGLE_SYSTEM.OnDigitalPush.Add(new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper(POWER_TOGGLE_SYSTEM_OnPush_3, false));
            MUTE_ON_OUTPUT_1.OnDigitalPush.Add(new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper(MUTE_ON_OUTPUT_1_OnPush_4, false));
            MUTE_OFF_OUTPUT_1.OnDigitalPush.Add(new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper(MUTE_OFF_OUTPUT_1_OnPush_5, false));
            MUTE_ON_OUTPUT_2.OnDigitalPush.Add(new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper(MUTE_ON_OUTPUT_2_OnPush_6, false));
            MUTE_OFF_OUTPUT_2.OnDigitalPush.Add(new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper(MUTE_OFF_OUTPUT_2_OnPush_7, false));
            // The gain inputs fire on every analog change, and RX$ on every serial change.
            AI_OUTPUT_1_GAIN.OnAnalogChange.Add(new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper(AI_OUTPUT_1_GAIN_OnChange_8, false));
            AI_OUTPUT_2_GAIN.OnAnalogChange.Add(new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper(AI_OUTPUT_2_GAIN_OnChange_9, false));
            RX__DOLLAR__.OnSerialChange.Add(new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper(RX__DOLLAR___OnChange_10, false));

            _SplusNVRAM.PopulateCustomAttributeList(true);
            NVRAM = _SplusNVRAM;
        }

        public override void LogosSimplSharpInitialize()
        {
            // MATH must exist before a gain change or a reply with gain data arrives, since both
            // of those paths call it.
            MATH = new MathOperation.MathOperations();
        }

        /// <summary>
        /// Passes the instance name, reference ID and string encoding straight to SplusObject.
        /// </summary>
        public UserModuleClass_GARSALIN_CA_1604(string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType) : base(InstanceName, ReferenceID, nEncodingType) {}




        /// <summary>
        /// Declares no fields, so the NVRAM structure registered for the module holds no values.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {

            public SplusNVRAM(SplusObject __caller__) : base(__caller__) { }
        }

        #endregion
    }
}
