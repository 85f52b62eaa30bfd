/*
 * Drives a serially controlled device with four outputs from a control program. Digital pushes and
 * analog gain changes become request frames on TX$, and reply frames arriving on RX$ become power,
 * mute, gain and alarm feedback. Every outgoing payload goes through SENDCOMMAND, which appends a
 * CRC-16, escapes the bytes 2, 3 and 27, and wraps the result between a 2 byte and a 3 byte.
 * Incoming data is cut at each 3 byte, unescaped and dispatched by PARSECOMMAND on a four-byte
 * code. FunctionMain must fill the CRC table before the first INIT, then loops forever polling
 * power and the four outputs while ENABLE_POLLING is high. The ONINIT, READYTORUN and POWERSTATUS
 * fields are shared by the main loop, INIT and the event handlers.
 */
using System;
using Crestron;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_BRIRELIX
{
    /// <summary>
    /// One instance of this class runs one placed module. The SplusObject base supplies the signal
    /// lists, the thread start code and the catch and finally handlers that every event method
    /// below relies on.
    /// </summary>
    public class UserModuleClass_BRIRELIX : Crestron.Logos.SplusObjects.SplusObject
    {
        /// <summary>
        /// Static, so a single critical section object is shared by every instance of this module
        /// in the program.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        /// <summary>
        /// Each signal group is numbered from zero on its own: digital inputs 0 to 12, analog and
        /// serial inputs 0 to 4, digital outputs 0 to 6, analog and serial outputs 0 to 8. The same
        /// number therefore names different signals in different groups. Each constant is both the
        /// signal's position passed to its constructor and its key in the matching base-class list,
        /// so a new signal needs its own free number within its group.
        /// </summary>
        private const uint INIT_SYSTEM__DigitalInput__ = 0;
        private const uint ENABLE_POLLING__DigitalInput__ = 1;
        private const uint POWER_ON_SYSTEM__DigitalInput__ = 2;
        private const uint POWER_OFF_SYSTEM__DigitalInput__ = 3;
        private const uint POWER_TOGGLE_SYSTEM__DigitalInput__ = 4;
        private const uint MUTE_ON_OUTPUT_1__DigitalInput__ = 5;
        private const uint MUTE_OFF_OUTPUT_1__DigitalInput__ = 6;
        private const uint MUTE_ON_OUTPUT_2__DigitalInput__ = 7;
        private const uint MUTE_OFF_OUTPUT_2__DigitalInput__ = 8;
        private const uint MUTE_ON_OUTPUT_3__DigitalInput__ = 9;
        private const uint MUTE_OFF_OUTPUT_3__DigitalInput__ = 10;
        private const uint MUTE_ON_OUTPUT_4__DigitalInput__ = 11;
        private const uint MUTE_OFF_OUTPUT_4__DigitalInput__ = 12;
        /// <summary>
        /// RX$ takes position 0 among the analog and serial inputs, ahead of the four gain inputs
        /// at 1 to 4.
        /// </summary>
        private const uint RX__DOLLAR____AnalogSerialInput__ = 0;
        private const uint AI_OUTPUT_1_GAIN__AnalogSerialInput__ = 1;
        private const uint AI_OUTPUT_2_GAIN__AnalogSerialInput__ = 2;
        private const uint AI_OUTPUT_3_GAIN__AnalogSerialInput__ = 3;
        private const uint AI_OUTPUT_4_GAIN__AnalogSerialInput__ = 4;
        private const uint FB_SYSTEM_BUSY__DigitalOutput__ = 0;
        private const uint FB_SYSTEM_IS_ON__DigitalOutput__ = 1;
        private const uint FB_SYSTEM_IS_OFF__DigitalOutput__ = 2;
        private const uint FB_MUTE_ON_OUTPUT_1__DigitalOutput__ = 3;
        private const uint FB_MUTE_ON_OUTPUT_2__DigitalOutput__ = 4;
        private const uint FB_MUTE_ON_OUTPUT_3__DigitalOutput__ = 5;
        private const uint FB_MUTE_ON_OUTPUT_4__DigitalOutput__ = 6;
        /// <summary>
        /// The four alarm outputs take positions 0 to 3, TX$ takes 4, and the gain feedback outputs
        /// follow at 5 to 8.
        /// </summary>
        private const uint AO_CHANNEL_1_ALLARMS__AnalogSerialOutput__ = 0;
        private const uint AO_CHANNEL_2_ALLARMS__AnalogSerialOutput__ = 1;
        private const uint AO_CHANNEL_3_ALLARMS__AnalogSerialOutput__ = 2;
        private const uint AO_CHANNEL_4_ALLARMS__AnalogSerialOutput__ = 3;
        private const uint TX__DOLLAR____AnalogSerialOutput__ = 4;
        private const uint AO_OUTPUT_1_GAIN__AnalogSerialOutput__ = 5;
        private const uint AO_OUTPUT_2_GAIN__AnalogSerialOutput__ = 6;
        private const uint AO_OUTPUT_3_GAIN__AnalogSerialOutput__ = 7;
        private const uint AO_OUTPUT_4_GAIN__AnalogSerialOutput__ = 8;
        /// <summary>
        /// Signal objects are built and registered in LogosSplusInitialize. Only the inputs that
        /// get a handler there raise events. ENABLE_POLLING gets none and is read directly by the
        /// main loop.
        /// </summary>
        private Crestron.Logos.SplusObjects.DigitalInput INIT_SYSTEM;
        private Crestron.Logos.SplusObjects.DigitalInput ENABLE_POLLING;
        private Crestron.Logos.SplusObjects.DigitalInput POWER_ON_SYSTEM;
        private Crestron.Logos.SplusObjects.DigitalInput POWER_OFF_SYSTEM;
        private Crestron.Logos.SplusObjects.DigitalInput POWER_TOGGLE_SYSTEM;
        private Crestron.Logos.SplusObjects.DigitalInput MUTE_ON_OUTPUT_1;
        private Crestron.Logos.SplusObjects.DigitalInput MUTE_OFF_OUTPUT_1;
        private Crestron.Logos.SplusObjects.DigitalInput MUTE_ON_OUTPUT_2;
        private Crestron.Logos.SplusObjects.DigitalInput MUTE_OFF_OUTPUT_2;
        private Crestron.Logos.SplusObjects.DigitalInput MUTE_ON_OUTPUT_3;
        private Crestron.Logos.SplusObjects.DigitalInput MUTE_OFF_OUTPUT_3;
        private Crestron.Logos.SplusObjects.DigitalInput MUTE_ON_OUTPUT_4;
        private Crestron.Logos.SplusObjects.DigitalInput MUTE_OFF_OUTPUT_4;
        /// <summary>
        /// A buffer input. Received bytes pile up here until the RX$ handler takes them out with
        /// Gather or throws the remainder away with ClearBuffer.
        /// </summary>
        private Crestron.Logos.SplusObjects.BufferInput RX__DOLLAR__;
        private Crestron.Logos.SplusObjects.AnalogInput AI_OUTPUT_1_GAIN;
        private Crestron.Logos.SplusObjects.AnalogInput AI_OUTPUT_2_GAIN;
        private Crestron.Logos.SplusObjects.AnalogInput AI_OUTPUT_3_GAIN;
        private Crestron.Logos.SplusObjects.AnalogInput AI_OUTPUT_4_GAIN;
        /// <summary>
        /// Held at 1 only while INIT runs, so the program can see that initialisation is in
        /// progress.
        /// </summary>
        private Crestron.Logos.SplusObjects.DigitalOutput FB_SYSTEM_BUSY;
        private Crestron.Logos.SplusObjects.DigitalOutput FB_SYSTEM_IS_ON;
        private Crestron.Logos.SplusObjects.DigitalOutput FB_SYSTEM_IS_OFF;
        private Crestron.Logos.SplusObjects.DigitalOutput FB_MUTE_ON_OUTPUT_1;
        private Crestron.Logos.SplusObjects.DigitalOutput FB_MUTE_ON_OUTPUT_2;
        private Crestron.Logos.SplusObjects.DigitalOutput FB_MUTE_ON_OUTPUT_3;
        private Crestron.Logos.SplusObjects.DigitalOutput FB_MUTE_ON_OUTPUT_4;
        /// <summary>
        /// Each alarm output is set from byte 5 of the message in a reply that carries the matching
        /// alarm code.
        /// </summary>
        private Crestron.Logos.SplusObjects.AnalogOutput AO_CHANNEL_1_ALLARMS;
        private Crestron.Logos.SplusObjects.AnalogOutput AO_CHANNEL_2_ALLARMS;
        private Crestron.Logos.SplusObjects.AnalogOutput AO_CHANNEL_3_ALLARMS;
        private Crestron.Logos.SplusObjects.AnalogOutput AO_CHANNEL_4_ALLARMS;
        /// <summary>
        /// Each SENDCOMMAND call writes one complete frame to this output, so each update carries
        /// exactly one request.
        /// </summary>
        private Crestron.Logos.SplusObjects.StringOutput TX__DOLLAR__;
        /// <summary>
        /// Set only from replies whose message is longer than 8 bytes. The value is the negated
        /// LinearToDB result of message bytes 5 to 8, narrowed to ushort.
        /// </summary>
        private Crestron.Logos.SplusObjects.AnalogOutput AO_OUTPUT_1_GAIN;
        private Crestron.Logos.SplusObjects.AnalogOutput AO_OUTPUT_2_GAIN;
        private Crestron.Logos.SplusObjects.AnalogOutput AO_OUTPUT_3_GAIN;
        private Crestron.Logos.SplusObjects.AnalogOutput AO_OUTPUT_4_GAIN;
        /// <summary>
        /// ONINIT is 1 while INIT runs. During that time the power-on and power-off handlers send
        /// nothing and the polling loop skips its requests.
        /// </summary>
        ushort ONINIT = 0;
        /// <summary>
        /// READYTORUN stays 0 until INIT has finished once. The main loop polls only after that,
        /// and nothing clears the flag again once it is set.
        /// </summary>
        ushort READYTORUN = 0;
        ushort SEMAPHORE = 0;
        /// <summary>
        /// Power state taken from the most recent power reply: 1 on, 0 off. Only the toggle handler
        /// reads it. It starts at 0, so a toggle before any reply has arrived sends power on.
        /// </summary>
        ushort POWERSTATUS = 0;
        /// <summary>
        /// Lookup table used in 1-based form: entry b+1 holds the CRC-16 term for byte value b. The
        /// array is allocated with 257 slots so that index 256 is valid, and slot 0 is never
        /// written. INITCRCTAB fills it. Until then every entry is zero, and any CRC computed in
        /// that state would come out wrong.
        /// </summary>
        ushort [] CRC16TAB;
        CrestronString PACKET;
        /// <summary>
        /// Conversion helper created in LogosSimplSharpInitialize. The gain handlers use DbToLinear
        /// to build the gain bytes they send, and PARSECOMMAND uses LinearToDB to turn four reply
        /// bytes back into a gain value.
        /// </summary>
        MathOperation.MathOperations MATH;
        SplusNVRAM _SplusNVRAM;
        /// <summary>
        /// Fills CRC16TAB with a table for the MSB-first CRC-16 whose polynomial is 0x1021. The
        /// outer loop runs over the 256 byte values and the inner loop makes eight shift-and-reduce
        /// steps for each one. CRC16 depends on this table, so it must run before any frame is
        /// sent.
        /// </summary>
        private void INITCRCTAB (  SplusExecutionContext __context__ ) 
            { 
            // 4129 is 0x1021, the CCITT CRC-16 polynomial. It is XORed in whenever a 1 bit is
            // shifted out of the top of the register.
            const ushort CONST_POLY = 4129;
            
            ushort I = 0;
            
            ushort CRC = 0;
            
            ushort BITCTR = 0;
            
            
            __context__.SourceCodeLine = 182;
            // ---------- For -------------
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ; 
            ushort __FN_FOREND_VAL__1 = (ushort)256; 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 184;
                CRC = (ushort) ( (I - 1) << 8 ) ; 
                __context__.SourceCodeLine = 185;
                // ---------- For -------------
                ushort __FN_FORSTART_VAL__2 = (ushort) ( 1 ) ; 
                ushort __FN_FOREND_VAL__2 = (ushort)8; 
                int __FN_FORSTEP_VAL__2 = (int)1; 
                for ( BITCTR  = __FN_FORSTART_VAL__2; (__FN_FORSTEP_VAL__2 > 0)  ? ( (BITCTR  >= __FN_FORSTART_VAL__2) && (BITCTR  <= __FN_FOREND_VAL__2) ) : ( (BITCTR  <= __FN_FORSTART_VAL__2) && (BITCTR  >= __FN_FOREND_VAL__2) ) ; BITCTR  += (ushort)__FN_FORSTEP_VAL__2) 
                    { 
                    __context__.SourceCodeLine = 187;
                    // Tests bit 15 before the shift. If it is set, the shift carries it out of the
                    // 16-bit register and the polynomial is XORed in. Otherwise the register is
                    // only shifted.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (CRC & 32768) == 32768 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 189;
                        // The ushort cast drops the bit carried above bit 15. Continuing the I = 2
                        // example, seven plain shifts reach 0x8000. The eighth gives 0x10000 ^
                        // 0x1021 = 0x11021, which becomes 0x1021 after the cast.
                        CRC = (ushort) ( ((CRC << 1) ^ CONST_POLY) ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 193;
                        CRC = (ushort) ( (CRC << 1) ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 185;
                    } 
                
                __context__.SourceCodeLine = 196;
                // The mask to 16 bits has no effect on a ushort. The result is that CRC16TAB[1]
                // (byte 0) is 0 and CRC16TAB[2] (byte 1) is 0x1021.
                CRC16TAB [ I ]  = (ushort) ( (CRC & 65535) ) ; 
                __context__.SourceCodeLine = 182;
                }  
            
            
            }
            
        /// <summary>
        /// Returns the CRC of DATA$ as two bytes, low byte first. It uses the table-driven form of
        /// the shift register filled by INITCRCTAB, starting from 0 with no final XOR. SENDCOMMAND
        /// calls it on the raw payload, before escaping.
        /// </summary>
        private CrestronString CRC16 (  SplusExecutionContext __context__, CrestronString DATA__DOLLAR__ ) 
            { 
            ushort CHAR = 0;
            
            ushort I = 0;
            
            ushort CRC = 0;
            
            CrestronString STR;
            STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
            
            
            __context__.SourceCodeLine = 205;
            CRC = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 206;
            // An empty payload returns two zero bytes at once. That is the same result the loop
            // would give, since the register starts at 0.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( DATA__DOLLAR__ ) == 0 ))  ) ) 
                {
                __context__.SourceCodeLine = 207;
                return "\u0000\u0000";
                }
            
            __context__.SourceCodeLine = 210;
            // ---------- For -------------
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ; 
            ushort __FN_FOREND_VAL__1 = (ushort)Functions.Length( DATA__DOLLAR__ ); 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 212;
                // Combines the register's high byte with the next data byte to pick a table entry,
                // adding 1 for the 1-based table. For example, with CRC = 0 and data byte 0x01,
                // CHAR = (0 ^ 1) + 1 = 2. The highest possible index is 255 + 1 = 256.
                CHAR = (ushort) ( (((CRC >> 8) ^ Byte( DATA__DOLLAR__ , (int)( I ) )) + 1) ) ; 
                __context__.SourceCodeLine = 213;
                // Shifting left by 8 and casting to ushort keeps only the old low byte, moved up
                // into the high byte, before the XOR with the table term. Continuing the example,
                // CRC = CRC16TAB[2] ^ 0 = 0x1021.
                CRC = (ushort) ( (CRC16TAB[ CHAR ] ^ ((CRC << 8))) ) ; 
                __context__.SourceCodeLine = 210;
                }  
            
            __context__.SourceCodeLine = 216;
            CRC = (ushort) ( (CRC & 65535) ) ; 
            __context__.SourceCodeLine = 217;
            // Low byte first. A CRC of 0x1021 is therefore appended as the bytes 0x21 then 0x10.
            STR  .UpdateValue ( Functions.Chr (  Functions.Low( (CRC) )  ) + Functions.Chr (  Functions.High( (CRC) )  )  ) ; 
            __context__.SourceCodeLine = 218;
            return STR ; 
            
            }
            
        /// <summary>
        /// Copies DATA$ while escaping the bytes 2, 3 and 27. Each of them becomes a 27 byte
        /// followed by the original value plus 64, so the 2 and 3 bytes that open and close a frame
        /// never appear inside it. REMOVEESCAPESEQUENCE reverses this.
        /// </summary>
        private CrestronString MAKEESCAPESEQUENCE (  SplusExecutionContext __context__, CrestronString DATA__DOLLAR__ ) 
            { 
            ushort I = 0;
            
            CrestronString STR;
            STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
            
            
            __context__.SourceCodeLine = 225;
            STR  .UpdateValue ( ""  ) ; 
            __context__.SourceCodeLine = 226;
            // ---------- For -------------
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ; 
            ushort __FN_FOREND_VAL__1 = (ushort)Functions.Length( DATA__DOLLAR__ ); 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 228;
                // Each byte is tested against all three special values. Any other byte, including
                // values above 127, is copied unchanged by the else branch.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA__DOLLAR__ , (int)( I ) ) == 3 )) || Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA__DOLLAR__ , (int)( I ) ) == 2 )) || Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA__DOLLAR__ , (int)( I ) ) == 27 ))))  ) ) 
                    {
                    __context__.SourceCodeLine = 230;
                    // Examples: 2 becomes 27, 66; 3 becomes 27, 67; 27 becomes 27, 91. Each
                    // escaped byte takes two bytes of output, so a payload made only of these
                    // values doubles in length.
                    STR  .UpdateValue ( STR + Functions.Chr( 27 ) + Functions.Chr( (Byte( DATA__DOLLAR__ , (int)( I ) ) + 64) )  ) ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 232;
                    STR  .UpdateValue ( STR + Functions.Chr (  Byte( DATA__DOLLAR__ , (int)( I ) )  )  ) ; 
                    }
                
                __context__.SourceCodeLine = 226;
                }  
            
            __context__.SourceCodeLine = 234;
            return STR ; 
            
            }
            
        /// <summary>
        /// Reverses MAKEESCAPESEQUENCE: a 27 byte is dropped and the byte after it has 64
        /// subtracted. PARSECOMMAND calls it on each received chunk before reading any field
        /// offsets.
        /// </summary>
        private CrestronString REMOVEESCAPESEQUENCE (  SplusExecutionContext __context__, CrestronString DATA__DOLLAR__ ) 
            { 
            ushort I = 0;
            
            CrestronString STR;
            STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
            
            
            __context__.SourceCodeLine = 241;
            STR  .UpdateValue ( ""  ) ; 
            __context__.SourceCodeLine = 242;
            // ---------- For -------------
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ; 
            ushort __FN_FOREND_VAL__1 = (ushort)Functions.Length( DATA__DOLLAR__ ); 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 244;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA__DOLLAR__ , (int)( I ) ) == 27 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 246;
                    // Moves the index onto the byte that follows the escape byte. The for-loop
                    // step then moves past that byte as well, so the pair produces one output
                    // byte. For example, the bytes 27, 67 produce a single 3.
                    I = (ushort) ( (I + 1) ) ; 
                    __context__.SourceCodeLine = 247;
                    STR  .UpdateValue ( STR + Functions.Chr (  Byte( DATA__DOLLAR__ , (int)( I ) ) - 64  )  ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 249;
                    STR  .UpdateValue ( STR + Functions.Chr (  Byte( DATA__DOLLAR__ , (int)( I ) )  )  ) ; 
                    }
                
                __context__.SourceCodeLine = 242;
                }  
            
            __context__.SourceCodeLine = 251;
            return STR ; 
            
            }
            
        /// <summary>
        /// Builds and sends one frame: a 2 byte, then the escaped payload with its CRC, then a 3
        /// byte. Every request in the module is sent through this method.
        /// </summary>
        private void SENDCOMMAND (  SplusExecutionContext __context__, CrestronString DATA__DOLLAR__ ) 
            { 
            CrestronString CMD;
            CMD  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
            
            
            __context__.SourceCodeLine = 259;
            // The CRC is computed over the raw payload and appended before escaping. The CRC bytes
            // can themselves equal 2, 3 or 27, so they must pass through the escape step too, or a
            // 3 in the CRC would end the frame early at the receiver.
            CMD  .UpdateValue ( Functions.Chr( 2 ) + MAKEESCAPESEQUENCE (  __context__ , DATA__DOLLAR__ + CRC16 (  __context__ , DATA__DOLLAR__ ) ) + Functions.Chr( 3 )  ) ; 
            __context__.SourceCodeLine = 261;
            ((CrestronString)TX__DOLLAR__) .UpdateValue ( CMD  ) ; 
            
            }
            
        /// <summary>
        /// Initialisation step. FunctionMain runs it once at start-up and each INIT_SYSTEM push
        /// runs it again. It raises ONINIT and FB_SYSTEM_BUSY, sends the power status request,
        /// waits, then clears both and sets READYTORUN.
        /// </summary>
        private void INIT (  SplusExecutionContext __context__ ) 
            { 
            CrestronString STR;
            STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
            
            
            __context__.SourceCodeLine = 273;
            // Setting ONINIT first makes the power-on and power-off handlers and the polling loop
            // hold off for the whole step, including the delay.
            ONINIT = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 274;
            FB_SYSTEM_BUSY.Value = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 275;
            // The same power status request that the power handlers and the polling loop send. Its
            // reply is matched by the power code in PARSECOMMAND and updates FB_SYSTEM_IS_ON,
            // FB_SYSTEM_IS_OFF and POWERSTATUS.
            STR  .UpdateValue ( "\u0000\u0000ª\u0011" + Functions.Chr( 82 ) + "\u0000\u0000\u0002\u0000" + "\u0001\u0000\u0000\u0000"  ) ; 
            __context__.SourceCodeLine = 276;
            SENDCOMMAND (  __context__ , STR ) ; 
            __context__.SourceCodeLine = 277;
            // FB_SYSTEM_BUSY stays high and ONINIT stays set for the length of Delay(300). Replies
            // that arrive meanwhile are still handled by the RX$ handler.
            Functions.Delay (  (int) ( 300 ) ) ; 
            __context__.SourceCodeLine = 278;
            FB_SYSTEM_BUSY.Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 279;
            ONINIT = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 280;
            // The first completion of INIT sets this flag, which lets the polling loop start.
            READYTORUN = (ushort) ( 1 ) ; 
            
            }
            
        /// <summary>
        /// Decodes one received chunk that ends in a 3 byte. It removes the escapes, then reads
        /// fixed 1-based positions: the code at bytes 7 to 10, a count byte at 16, and the message
        /// from byte 20 to the end. It compares the code with each known value in turn and updates
        /// the matching feedback. A chunk with an unknown code changes nothing, and the CRC bytes
        /// are not checked.
        /// </summary>
        private void PARSECOMMAND (  SplusExecutionContext __context__, CrestronString COMMAND__DOLLAR__ ) 
            { 
            CrestronString FUNCTIONCODE;
            CrestronString MESSAGE;
            ushort NUMLENGTH = 0;
            CrestronString STR;
            FUNCTIONCODE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 4, this );
            MESSAGE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2000, this );
            STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 4, this );
            
            
            __context__.SourceCodeLine = 290;
            // Unescapes in place, so the caller's string now holds the decoded bytes. The RX$
            // handler overwrites it with the next Gather result, so nothing downstream sees the
            // escaped form.
            COMMAND__DOLLAR__  .UpdateValue ( REMOVEESCAPESEQUENCE (  __context__ , COMMAND__DOLLAR__)  ) ; 
            __context__.SourceCodeLine = 292;
            // The four-byte code is compared below with the same four-byte leads that the outgoing
            // status requests start with. A reply is matched to its request by these bytes alone.
            FUNCTIONCODE  .UpdateValue ( Functions.Mid ( COMMAND__DOLLAR__ ,  (int) ( 7 ) ,  (int) ( 4 ) )  ) ; 
            __context__.SourceCodeLine = 293;
            STR  .UpdateValue ( Functions.Mid ( COMMAND__DOLLAR__ ,  (int) ( 16 ) ,  (int) ( 1 ) )  ) ; 
            __context__.SourceCodeLine = 294;
            // The single byte at position 16 is the only length field read. A value of 1 selects
            // the short form of the output replies below.
            NUMLENGTH = (ushort) ( Byte( STR , (int)( 1 ) ) ) ; 
            __context__.SourceCodeLine = 295;
            // The length argument is the whole command length, so Mid takes everything from byte
            // 20 to the end, including the CRC and the closing 3 byte.
            MESSAGE  .UpdateValue ( Functions.Mid ( COMMAND__DOLLAR__ ,  (int) ( 20 ) ,  (int) (Functions.Length( COMMAND__DOLLAR__ )) )  ) ; 
            __context__.SourceCodeLine = 296;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FUNCTIONCODE  == "\u0000\u0000ª\u0011" ))  ) ) 
                { 
                __context__.SourceCodeLine = 298;
                // BoolToInt(true) is 1, so this tests bit 0 of the first message byte. Bit 0 set
                // means on, clear means off, and the other bits are ignored.
                if ( Functions.TestForTrue  ( ( Byte( MESSAGE , (int)( 1 ) ) & Functions.BoolToInt( true ) )  ) ) 
                    { 
                    __context__.SourceCodeLine = 300;
                    FB_SYSTEM_IS_OFF.Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 301;
                    FB_SYSTEM_IS_ON.Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 302;
                    POWERSTATUS = (ushort) ( 1 ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 306;
                    FB_SYSTEM_IS_OFF.Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 307;
                    FB_SYSTEM_IS_ON.Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 308;
                    POWERSTATUS = (ushort) ( 0 ) ; 
                    } 
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 311;
                // Output 1 reply. With a count of 1, only the mute bit in message byte 1 is read.
                // Otherwise the reply is used only when the message is longer than 8 bytes; it
                // then sets the gain from bytes 5 to 8 and the mute bit. A message of 2 to 8 bytes
                // with a count other than 1 leaves both feedbacks as they were.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FUNCTIONCODE  == "\u0000\u0000ª\u0016" ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 313;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( NUMLENGTH == 1 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 315;
                        FB_MUTE_ON_OUTPUT_1.Value = (ushort) ( (Byte( MESSAGE , (int)( 1 ) ) & 1) ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 317;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( MESSAGE ) > 8 ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 319;
                            // LinearToDB receives the four gain bytes in their received order. Its
                            // result is multiplied by -1 and narrowed to ushort for the analog
                            // output.
                            AO_OUTPUT_1_GAIN.Value = (ushort) ( ((Functions.ToSignedLongInteger( -( 1 ) )) * MATH.LinearToDB( (Byte( MESSAGE , (int)( 5 ) )), (Byte( MESSAGE , (int)( 6 ) )), (Byte( MESSAGE , (int)( 7 ) )), (Byte( MESSAGE , (int)( 8 ) ))) )) ; 
                            __context__.SourceCodeLine = 320;
                            FB_MUTE_ON_OUTPUT_1.Value = (ushort) ( (Byte( MESSAGE , (int)( 1 ) ) & 1) ) ; 
                            } 
                        
                        } 
                    
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 323;
                    // Output 2 reply, decoded the same way as output 1. In this branch the mute
                    // feedback is written before the gain.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FUNCTIONCODE  == "\u0000\u0000ª\u0017" ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 325;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( NUMLENGTH == 1 ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 327;
                            FB_MUTE_ON_OUTPUT_2.Value = (ushort) ( (Byte( MESSAGE , (int)( 1 ) ) & 1) ) ; 
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 329;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( MESSAGE ) > 8 ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 331;
                                FB_MUTE_ON_OUTPUT_2.Value = (ushort) ( (Byte( MESSAGE , (int)( 1 ) ) & 1) ) ; 
                                __context__.SourceCodeLine = 332;
                                AO_OUTPUT_2_GAIN.Value = (ushort) ( ((Functions.ToSignedLongInteger( -( 1 ) )) * MATH.LinearToDB( (Byte( MESSAGE , (int)( 5 ) )), (Byte( MESSAGE , (int)( 6 ) )), (Byte( MESSAGE , (int)( 7 ) )), (Byte( MESSAGE , (int)( 8 ) ))) )) ; 
                                } 
                            
                            } 
                        
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 335;
                        // Output 3 reply, decoded the same way as output 2.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FUNCTIONCODE  == "\u0000\u0000ª\u0018" ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 337;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( NUMLENGTH == 1 ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 339;
                                FB_MUTE_ON_OUTPUT_3.Value = (ushort) ( (Byte( MESSAGE , (int)( 1 ) ) & 1) ) ; 
                                } 
                            
                            else 
                                { 
                                __context__.SourceCodeLine = 341;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( MESSAGE ) > 8 ))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 343;
                                    FB_MUTE_ON_OUTPUT_3.Value = (ushort) ( (Byte( MESSAGE , (int)( 1 ) ) & 1) ) ; 
                                    __context__.SourceCodeLine = 345;
                                    AO_OUTPUT_3_GAIN.Value = (ushort) ( ((Functions.ToSignedLongInteger( -( 1 ) )) * MATH.LinearToDB( (Byte( MESSAGE , (int)( 5 ) )), (Byte( MESSAGE , (int)( 6 ) )), (Byte( MESSAGE , (int)( 7 ) )), (Byte( MESSAGE , (int)( 8 ) ))) )) ; 
                                    } 
                                
                                } 
                            
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 348;
                            // Output 4 reply, decoded the same way as output 2.
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FUNCTIONCODE  == "\u0000\u0000ª\u0019" ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 350;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( NUMLENGTH == 1 ))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 352;
                                    FB_MUTE_ON_OUTPUT_4.Value = (ushort) ( (Byte( MESSAGE , (int)( 1 ) ) & 1) ) ; 
                                    } 
                                
                                else 
                                    { 
                                    __context__.SourceCodeLine = 354;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( MESSAGE ) > 8 ))  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 356;
                                        FB_MUTE_ON_OUTPUT_4.Value = (ushort) ( (Byte( MESSAGE , (int)( 1 ) ) & 1) ) ; 
                                        __context__.SourceCodeLine = 357;
                                        AO_OUTPUT_4_GAIN.Value = (ushort) ( ((Functions.ToSignedLongInteger( -( 1 ) )) * MATH.LinearToDB( (Byte( MESSAGE , (int)( 5 ) )), (Byte( MESSAGE , (int)( 6 ) )), (Byte( MESSAGE , (int)( 7 ) )), (Byte( MESSAGE , (int)( 8 ) ))) )) ; 
                                        } 
                                    
                                    } 
                                
                                } 
                            
                            else 
                                { 
                                __context__.SourceCodeLine = 360;
                                // Alarm replies. Each of the four codes copies message byte 5 into
                                // its channel's alarm output, and the rest of the message is
                                // ignored. A code that matches none of the tests falls through
                                // every else branch with no effect.
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FUNCTIONCODE  == "\u0000\u0000ª\u001A" ))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 362;
                                    AO_CHANNEL_1_ALLARMS.Value = (ushort) ( Byte( MESSAGE , (int)( 5 ) ) ) ; 
                                    } 
                                
                                else 
                                    { 
                                    __context__.SourceCodeLine = 364;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FUNCTIONCODE  == "\u0000\u0000ª\u001B" ))  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 366;
                                        AO_CHANNEL_2_ALLARMS.Value = (ushort) ( Byte( MESSAGE , (int)( 5 ) ) ) ; 
                                        } 
                                    
                                    else 
                                        { 
                                        __context__.SourceCodeLine = 368;
                                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FUNCTIONCODE  == "\u0000\u0000ª\u001C" ))  ) ) 
                                            { 
                                            __context__.SourceCodeLine = 370;
                                            AO_CHANNEL_3_ALLARMS.Value = (ushort) ( Byte( MESSAGE , (int)( 5 ) ) ) ; 
                                            } 
                                        
                                        else 
                                            { 
                                            __context__.SourceCodeLine = 372;
                                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FUNCTIONCODE  == "\u0000\u0000ª\u001E" ))  ) ) 
                                                { 
                                                __context__.SourceCodeLine = 374;
                                                AO_CHANNEL_4_ALLARMS.Value = (ushort) ( Byte( MESSAGE , (int)( 5 ) ) ) ; 
                                                } 
                                            
                                            } 
                                        
                                        }
                                    
                                    } 
                                
                                }
                            
                            }
                        
                        }
                    
                    }
                
                }
            
            }
            
        /// <summary>
        /// INIT_SYSTEM push handler. It reruns INIT at any time, even while an INIT is already
        /// running.
        /// </summary>
        object INIT_SYSTEM_OnPush_0 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                // Each handler gets its own execution context here. Exceptions go to
                // ObjectCatchHandler, and ObjectFinallyHandler always runs with the event
                // arguments, so a failing handler does not take down the module.
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 385;
                INIT (  __context__  ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Power-on push handler. It does nothing while ONINIT is set. Otherwise it sends a command
    /// frame carrying byte 87 and a trailing value of 1, then the power status request, so the
    /// reply refreshes the on/off feedback and POWERSTATUS.
    /// </summary>
    object POWER_ON_SYSTEM_OnPush_1 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            CrestronString STR;
            STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
            
            
            __context__.SourceCodeLine = 392;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ONINIT == 0 ))  ) ) 
                { 
                __context__.SourceCodeLine = 394;
                // The trailing byte is the only difference from the power-off frame, which ends in
                // 0.
                STR  .UpdateValue ( "\u0000\u0000ª\u0010" + Functions.Chr( 87 ) + "\u0000\u0000\u0002\u0000" + "\u0001\u0000\u0000\u0000" + "\u0001"  ) ; 
                __context__.SourceCodeLine = 395;
                SENDCOMMAND (  __context__ , STR ) ; 
                __context__.SourceCodeLine = 396;
                // The status request goes out straight after the command, with no delay between
                // them. The feedback changes only when the device's reply arrives on RX$.
                STR  .UpdateValue ( "\u0000\u0000ª\u0011" + Functions.Chr( 82 ) + "\u0000\u0000\u0002\u0000" + "\u0001\u0000\u0000\u0000"  ) ; 
                __context__.SourceCodeLine = 397;
                SENDCOMMAND (  __context__ , STR ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Power-off push handler. It sends the same two frames as power-on, except that the command frame
/// ends in 0, and it is blocked by ONINIT in the same way.
/// </summary>
object POWER_OFF_SYSTEM_OnPush_2 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        
        
        __context__.SourceCodeLine = 404;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ONINIT == 0 ))  ) ) 
            { 
            __context__.SourceCodeLine = 406;
            STR  .UpdateValue ( "\u0000\u0000ª\u0010" + Functions.Chr( 87 ) + "\u0000\u0000\u0002\u0000" + "\u0001\u0000\u0000\u0000" + "\u0000"  ) ; 
            __context__.SourceCodeLine = 407;
            SENDCOMMAND (  __context__ , STR ) ; 
            __context__.SourceCodeLine = 408;
            STR  .UpdateValue ( "\u0000\u0000ª\u0011" + Functions.Chr( 82 ) + "\u0000\u0000\u0002\u0000" + "\u0001\u0000\u0000\u0000"  ) ; 
            __context__.SourceCodeLine = 409;
            SENDCOMMAND (  __context__ , STR ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Power-toggle push handler. It chooses by POWERSTATUS: 1 sends the power-off frame, anything else
/// sends the power-on frame, and each is followed by the power status request. Unlike the separate
/// on and off handlers, it does not check ONINIT.
/// </summary>
object POWER_TOGGLE_SYSTEM_OnPush_3 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        
        
        __context__.SourceCodeLine = 416;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( POWERSTATUS == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 418;
            STR  .UpdateValue ( "\u0000\u0000ª\u0010" + Functions.Chr( 87 ) + "\u0000\u0000\u0002\u0000" + "\u0001\u0000\u0000\u0000" + "\u0000"  ) ; 
            __context__.SourceCodeLine = 419;
            SENDCOMMAND (  __context__ , STR ) ; 
            __context__.SourceCodeLine = 420;
            STR  .UpdateValue ( "\u0000\u0000ª\u0011" + Functions.Chr( 82 ) + "\u0000\u0000\u0002\u0000" + "\u0001\u0000\u0000\u0000"  ) ; 
            __context__.SourceCodeLine = 421;
            SENDCOMMAND (  __context__ , STR ) ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 425;
            STR  .UpdateValue ( "\u0000\u0000ª\u0010" + Functions.Chr( 87 ) + "\u0000\u0000\u0002\u0000" + "\u0001\u0000\u0000\u0000" + "\u0001"  ) ; 
            __context__.SourceCodeLine = 426;
            SENDCOMMAND (  __context__ , STR ) ; 
            __context__.SourceCodeLine = 427;
            STR  .UpdateValue ( "\u0000\u0000ª\u0011" + Functions.Chr( 82 ) + "\u0000\u0000\u0002\u0000" + "\u0001\u0000\u0000\u0000"  ) ; 
            __context__.SourceCodeLine = 428;
            SENDCOMMAND (  __context__ , STR ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Mute-on handler for output 1. It sends a command frame ending in 1, then the output 1 status
/// request, whose reply code PARSECOMMAND uses to update FB_MUTE_ON_OUTPUT_1 and possibly
/// AO_OUTPUT_1_GAIN.
/// </summary>
object MUTE_ON_OUTPUT_1_OnPush_4 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        
        
        __context__.SourceCodeLine = 438;
        STR  .UpdateValue ( "\u0000\u0000ª\u0012" + Functions.Chr( 87 ) + "@\u0000\u0004\u0000" + "\u0001\u0000\u0000\u0000" + "\u0001"  ) ; 
        __context__.SourceCodeLine = 439;
        SENDCOMMAND (  __context__ , STR ) ; 
        __context__.SourceCodeLine = 440;
        // This is the same output 1 request the polling loop sends. Its four-byte lead equals the
        // code PARSECOMMAND matches for output 1.
        STR  .UpdateValue ( "\u0000\u0000ª\u0016" + Functions.Chr( 82 ) + "@\u0000\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
        __context__.SourceCodeLine = 441;
        SENDCOMMAND (  __context__ , STR ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Mute-off handler for output 1. It is the mute-on pair with a trailing 0 in the command frame.
/// </summary>
object MUTE_OFF_OUTPUT_1_OnPush_5 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        
        
        __context__.SourceCodeLine = 447;
        STR  .UpdateValue ( "\u0000\u0000ª\u0012" + Functions.Chr( 87 ) + "@\u0000\u0004\u0000" + "\u0001\u0000\u0000\u0000" + "\u0000"  ) ; 
        __context__.SourceCodeLine = 448;
        SENDCOMMAND (  __context__ , STR ) ; 
        __context__.SourceCodeLine = 449;
        STR  .UpdateValue ( "\u0000\u0000ª\u0016" + Functions.Chr( 82 ) + "@\u0000\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
        __context__.SourceCodeLine = 450;
        SENDCOMMAND (  __context__ , STR ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Mute-on handler for output 2. It follows the output 1 pattern, with the output 2 lead and
/// address bytes in both frames.
/// </summary>
object MUTE_ON_OUTPUT_2_OnPush_6 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        
        
        __context__.SourceCodeLine = 456;
        STR  .UpdateValue ( "\u0000\u0000ª\u0013" + Functions.Chr( 87 ) + "\u0080\u0000\u0004\u0000" + "\u0001\u0000\u0000\u0000" + "\u0001"  ) ; 
        __context__.SourceCodeLine = 457;
        SENDCOMMAND (  __context__ , STR ) ; 
        __context__.SourceCodeLine = 458;
        STR  .UpdateValue ( "\u0000\u0000ª\u0017" + Functions.Chr( 82 ) + "\u0080\u0000\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
        __context__.SourceCodeLine = 459;
        SENDCOMMAND (  __context__ , STR ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Mute-off handler for output 2. The command frame ends in 0, followed by the output 2 status
/// request.
/// </summary>
object MUTE_OFF_OUTPUT_2_OnPush_7 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        
        
        __context__.SourceCodeLine = 465;
        STR  .UpdateValue ( "\u0000\u0000ª\u0013" + Functions.Chr( 87 ) + "\u0080\u0000\u0004\u0000" + "\u0001\u0000\u0000\u0000" + "\u0000"  ) ; 
        __context__.SourceCodeLine = 466;
        SENDCOMMAND (  __context__ , STR ) ; 
        __context__.SourceCodeLine = 467;
        STR  .UpdateValue ( "\u0000\u0000ª\u0017" + Functions.Chr( 82 ) + "\u0080\u0000\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
        __context__.SourceCodeLine = 468;
        SENDCOMMAND (  __context__ , STR ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Mute-on handler for output 3. It follows the same two-frame pattern, using the output 3 lead and
/// address bytes.
/// </summary>
object MUTE_ON_OUTPUT_3_OnPush_8 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        
        
        __context__.SourceCodeLine = 474;
        STR  .UpdateValue ( "\u0000\u0000ª\u0014" + Functions.Chr( 87 ) + "À\u0000\u0004\u0000" + "\u0001\u0000\u0000\u0000" + "\u0001"  ) ; 
        __context__.SourceCodeLine = 475;
        SENDCOMMAND (  __context__ , STR ) ; 
        __context__.SourceCodeLine = 476;
        STR  .UpdateValue ( "\u0000\u0000ª\u0018" + Functions.Chr( 82 ) + "À\u0000\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
        __context__.SourceCodeLine = 477;
        SENDCOMMAND (  __context__ , STR ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Mute-off handler for output 3. The command frame ends in 0, followed by the output 3 status
/// request.
/// </summary>
object MUTE_OFF_OUTPUT_3_OnPush_9 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        
        
        __context__.SourceCodeLine = 483;
        STR  .UpdateValue ( "\u0000\u0000ª\u0014" + Functions.Chr( 87 ) + "À\u0000\u0004\u0000" + "\u0001\u0000\u0000\u0000" + "\u0000"  ) ; 
        __context__.SourceCodeLine = 484;
        SENDCOMMAND (  __context__ , STR ) ; 
        __context__.SourceCodeLine = 485;
        STR  .UpdateValue ( "\u0000\u0000ª\u0018" + Functions.Chr( 82 ) + "À\u0000\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
        __context__.SourceCodeLine = 486;
        SENDCOMMAND (  __context__ , STR ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Mute-on handler for output 4. The command frame starts with a four-byte lead that differs from
/// the one used for outputs 1 to 3. The status request uses the lead PARSECOMMAND matches for
/// output 4.
/// </summary>
object MUTE_ON_OUTPUT_4_OnPush_10 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        
        
        __context__.SourceCodeLine = 492;
        STR  .UpdateValue ( "\u000eÊz{" + Functions.Chr( 87 ) + "\u0000\u0001\u0004\u0000" + "\u0001\u0000\u0000\u0000" + "\u0001"  ) ; 
        __context__.SourceCodeLine = 493;
        SENDCOMMAND (  __context__ , STR ) ; 
        __context__.SourceCodeLine = 494;
        STR  .UpdateValue ( "\u0000\u0000ª\u0019" + Functions.Chr( 82 ) + "\u0000\u0001\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
        __context__.SourceCodeLine = 495;
        SENDCOMMAND (  __context__ , STR ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Mute-off handler for output 4. It uses the same two leads as mute-on, and the command frame ends
/// in 0.
/// </summary>
object MUTE_OFF_OUTPUT_4_OnPush_11 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        
        
        __context__.SourceCodeLine = 501;
        STR  .UpdateValue ( "\u000eÊz{" + Functions.Chr( 87 ) + "\u0000\u0001\u0004\u0000" + "\u0001\u0000\u0000\u0000" + "\u0000"  ) ; 
        __context__.SourceCodeLine = 502;
        SENDCOMMAND (  __context__ , STR ) ; 
        __context__.SourceCodeLine = 503;
        STR  .UpdateValue ( "\u0000\u0000ª\u0019" + Functions.Chr( 82 ) + "\u0000\u0001\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
        __context__.SourceCodeLine = 504;
        SENDCOMMAND (  __context__ , STR ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Gain-change handler for output 1. When the magnitude of the new value is between 0 and 260, it
/// converts that value with DbToLinear and sends a command frame carrying the result. It then sends
/// the output 1 status request, so the gain and mute feedback update from the reply. Values outside
/// that range send nothing.
/// </summary>
object AI_OUTPUT_1_GAIN_OnChange_12 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        CrestronString LINEARGAIN;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        LINEARGAIN  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 255, this );
        
        
        __context__.SourceCodeLine = 515;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt( Functions.Abs( AI_OUTPUT_1_GAIN  .UshortValue ) >= 0 )) && Functions.TestForTrue ( Functions.BoolToInt( Functions.Abs( AI_OUTPUT_1_GAIN  .UshortValue ) <= 260 ))))  ) ) 
            { 
            __context__.SourceCodeLine = 517;
            // DbToLinear receives the magnitude of the input, and its string result is appended
            // unchanged to the end of the command frame.
            LINEARGAIN  .UpdateValue ( MATH . DbToLinear (  (ushort) ( Functions.Abs( AI_OUTPUT_1_GAIN  .UshortValue ) )  )  ) ; 
            __context__.SourceCodeLine = 518;
            STR  .UpdateValue ( "\u0000\u0000ª\u0012" + Functions.Chr( 87 ) + "D\u0000\u0004\u0000" + "\u0004\u0000\u0000\u0000" + LINEARGAIN  ) ; 
            __context__.SourceCodeLine = 519;
            SENDCOMMAND (  __context__ , STR ) ; 
            __context__.SourceCodeLine = 520;
            // The status request is the same output 1 request the polling loop sends, so
            // AO_OUTPUT_1_GAIN shows the value read back from the device rather than the value
            // that was requested.
            STR  .UpdateValue ( "\u0000\u0000ª\u0016" + Functions.Chr( 82 ) + "@\u0000\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
            __context__.SourceCodeLine = 521;
            SENDCOMMAND (  __context__ , STR ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Gain-change handler for output 2. It has the same range check and conversion as output 1, using
/// the output 2 lead and address bytes, followed by the output 2 status request.
/// </summary>
object AI_OUTPUT_2_GAIN_OnChange_13 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        CrestronString LINEARGAIN;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        LINEARGAIN  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 255, this );
        
        
        __context__.SourceCodeLine = 530;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt( Functions.Abs( AI_OUTPUT_2_GAIN  .UshortValue ) >= 0 )) && Functions.TestForTrue ( Functions.BoolToInt( Functions.Abs( AI_OUTPUT_2_GAIN  .UshortValue ) <= 260 ))))  ) ) 
            { 
            __context__.SourceCodeLine = 532;
            LINEARGAIN  .UpdateValue ( MATH . DbToLinear (  (ushort) ( Functions.Abs( AI_OUTPUT_2_GAIN  .UshortValue ) )  )  ) ; 
            __context__.SourceCodeLine = 533;
            STR  .UpdateValue ( "\u0000\u0000ª\u0013" + Functions.Chr( 87 ) + "\u0084\u0000\u0004\u0000" + "\u0004\u0000\u0000\u0000" + LINEARGAIN  ) ; 
            __context__.SourceCodeLine = 534;
            SENDCOMMAND (  __context__ , STR ) ; 
            __context__.SourceCodeLine = 535;
            STR  .UpdateValue ( "\u0000\u0000ª\u0017" + Functions.Chr( 82 ) + "\u0080\u0000\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
            __context__.SourceCodeLine = 536;
            SENDCOMMAND (  __context__ , STR ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Gain-change handler for output 3. It follows the output 1 pattern with the output 3 bytes, then
/// the output 3 status request.
/// </summary>
object AI_OUTPUT_3_GAIN_OnChange_14 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        CrestronString LINEARGAIN;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        LINEARGAIN  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 255, this );
        
        
        __context__.SourceCodeLine = 546;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt( Functions.Abs( AI_OUTPUT_3_GAIN  .UshortValue ) >= 0 )) && Functions.TestForTrue ( Functions.BoolToInt( Functions.Abs( AI_OUTPUT_3_GAIN  .UshortValue ) <= 260 ))))  ) ) 
            { 
            __context__.SourceCodeLine = 548;
            LINEARGAIN  .UpdateValue ( MATH . DbToLinear (  (ushort) ( Functions.Abs( AI_OUTPUT_3_GAIN  .UshortValue ) )  )  ) ; 
            __context__.SourceCodeLine = 549;
            STR  .UpdateValue ( "\u0000\u0000ª\u0014" + Functions.Chr( 87 ) + "Ä\u0000\u0004\u0000" + "\u0004\u0000\u0000\u0000" + LINEARGAIN  ) ; 
            __context__.SourceCodeLine = 550;
            SENDCOMMAND (  __context__ , STR ) ; 
            __context__.SourceCodeLine = 551;
            STR  .UpdateValue ( "\u0000\u0000ª\u0018" + Functions.Chr( 82 ) + "À\u0000\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
            __context__.SourceCodeLine = 552;
            SENDCOMMAND (  __context__ , STR ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Gain-change handler for output 4. Its command frame uses the same distinct four-byte lead as the
/// output 4 mute commands, and the status request uses the output 4 reply code.
/// </summary>
object AI_OUTPUT_4_GAIN_OnChange_15 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        CrestronString LINEARGAIN;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        LINEARGAIN  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 255, this );
        
        
        __context__.SourceCodeLine = 561;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt( Functions.Abs( AI_OUTPUT_4_GAIN  .UshortValue ) >= 0 )) && Functions.TestForTrue ( Functions.BoolToInt( Functions.Abs( AI_OUTPUT_4_GAIN  .UshortValue ) <= 260 ))))  ) ) 
            { 
            __context__.SourceCodeLine = 563;
            LINEARGAIN  .UpdateValue ( MATH . DbToLinear (  (ushort) ( Functions.Abs( AI_OUTPUT_4_GAIN  .UshortValue ) )  )  ) ; 
            __context__.SourceCodeLine = 564;
            STR  .UpdateValue ( "\u000eÊz{" + Functions.Chr( 87 ) + "\u0004\u0001\u0004\u0000" + "\u0004\u0000\u0000\u0000" + LINEARGAIN  ) ; 
            __context__.SourceCodeLine = 565;
            SENDCOMMAND (  __context__ , STR ) ; 
            __context__.SourceCodeLine = 566;
            STR  .UpdateValue ( "\u0000\u0000ª\u0019" + Functions.Chr( 82 ) + "\u0000\u0001\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
            __context__.SourceCodeLine = 567;
            SENDCOMMAND (  __context__ , STR ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// RX$ change handler. It takes each complete chunk ending in a 3 byte out of the buffer and passes
/// it to PARSECOMMAND. Once Gather returns an empty string, it clears whatever remains in the
/// buffer.
/// </summary>
object RX__DOLLAR___OnChange_16 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        CrestronString STR;
        STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        
        
        __context__.SourceCodeLine = 576;
        // Gather returns the text up to and including the first 3 byte and removes it from the
        // buffer. Any bytes before the opening 2, or a stray byte, become part of the chunk and
        // shift every offset PARSECOMMAND reads.
        STR  .UpdateValue ( Functions.Gather ( Functions.Chr ( 3 ) , RX__DOLLAR__ )  ) ; 
        __context__.SourceCodeLine = 577;
        // Several replies that arrive together are each parsed in turn within the same event.
        while ( Functions.Length( STR ) > 0 ) 
            { 
            PARSECOMMAND (  __context__ , STR ) ; 
            STR  .UpdateValue ( Functions.Gather ( Functions.Chr ( 3 ) , RX__DOLLAR__ )  ) ; 
            } 
        
        __context__.SourceCodeLine = 578;
        // Clearing after the loop discards any partial frame still in the buffer. If the rest of
        // that frame arrives later, it is parsed without its start and the fixed offsets will not
        // line up.
        Functions.ClearBuffer ( RX__DOLLAR__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Start-up and polling thread. It resets the state flags, waits for the platform to finish
/// initialising, builds the CRC table, runs INIT, then loops forever.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    CrestronString STR;
    STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
    
    
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        __context__.SourceCodeLine = 588;
        POWERSTATUS = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 589;
        SEMAPHORE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 590;
        READYTORUN = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 591;
        // Signals are not usable until the platform reports initialisation complete, so nothing is
        // sent before this returns.
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 592;
        // Must come before INIT. INIT sends a frame through SENDCOMMAND, whose CRC16 reads the
        // table, and an unfilled table would give every frame a CRC of zero.
        INITCRCTAB (  __context__  ) ; 
        __context__.SourceCodeLine = 593;
        INIT (  __context__  ) ; 
        __context__.SourceCodeLine = 595;
        while ( Functions.TestForTrue  ( 1 ) ) 
            { 
            __context__.SourceCodeLine = 597;
            // Polls only while ENABLE_POLLING is high, the first INIT has finished, and no INIT is
            // running. ENABLE_POLLING is checked once per cycle, so dropping it mid-cycle takes
            // effect only after the current five requests.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( ENABLE_POLLING  .Value ) && Functions.TestForTrue ( READYTORUN ) && Functions.TestForTrue ( Functions.Not( ONINIT ) )))  ) ) 
                { 
                __context__.SourceCodeLine = 600;
                // One cycle sends the power status request and then the status requests for
                // outputs 1 to 4, each followed by Delay(200). A full cycle therefore lasts five
                // delays, and replies are handled by the RX$ handler in the meantime.
                STR  .UpdateValue ( "\u0000\u0000ª\u0011" + Functions.Chr( 82 ) + "\u0000\u0000\u0002\u0000" + "\u0001\u0000\u0000\u0000"  ) ; 
                __context__.SourceCodeLine = 601;
                SENDCOMMAND (  __context__ , STR ) ; 
                __context__.SourceCodeLine = 602;
                Functions.Delay (  (int) ( 200 ) ) ; 
                __context__.SourceCodeLine = 604;
                STR  .UpdateValue ( "\u0000\u0000ª\u0016" + Functions.Chr( 82 ) + "@\u0000\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
                __context__.SourceCodeLine = 605;
                SENDCOMMAND (  __context__ , STR ) ; 
                __context__.SourceCodeLine = 606;
                Functions.Delay (  (int) ( 200 ) ) ; 
                __context__.SourceCodeLine = 607;
                STR  .UpdateValue ( "\u0000\u0000ª\u0017" + Functions.Chr( 82 ) + "\u0080\u0000\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
                __context__.SourceCodeLine = 608;
                SENDCOMMAND (  __context__ , STR ) ; 
                __context__.SourceCodeLine = 609;
                Functions.Delay (  (int) ( 200 ) ) ; 
                __context__.SourceCodeLine = 610;
                STR  .UpdateValue ( "\u0000\u0000ª\u0018" + Functions.Chr( 82 ) + "À\u0000\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
                __context__.SourceCodeLine = 611;
                SENDCOMMAND (  __context__ , STR ) ; 
                __context__.SourceCodeLine = 612;
                Functions.Delay (  (int) ( 200 ) ) ; 
                __context__.SourceCodeLine = 613;
                STR  .UpdateValue ( "\u0000\u0000ª\u0019" + Functions.Chr( 82 ) + "\u0000\u0001\u0004\u0000" + "\f\u0000\u0000\u0000"  ) ; 
                __context__.SourceCodeLine = 614;
                SENDCOMMAND (  __context__ , STR ) ; 
                __context__.SourceCodeLine = 615;
                Functions.Delay (  (int) ( 200 ) ) ; 
                } 
            
            else 
                {
                // The idle branch also waits Delay(200), so a loop with polling disabled does not
                // spin without pause.
                Functions.Delay (  (int) ( 200 ) ) ; 
                }
            
            __context__.SourceCodeLine = 595;
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__; 
    }
    
    /// <summary>
    /// Creates and registers every signal, allocates the CRC table and the packet string, and wires
    /// each input event to its handler. This must complete before FunctionMain runs, since the
    /// handlers and the main loop use these objects.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        // 257 slots, so the 1-based indexes 1 to 256 used by INITCRCTAB and CRC16 are all in
        // range.
        CRC16TAB  = new ushort[ 257 ];
        PACKET  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
        INIT_SYSTEM = new Crestron.Logos.SplusObjects.DigitalInput( INIT_SYSTEM__DigitalInput__, this );
         // Each signal is registered in its base-class list under its position constant, which is
         // how the base class routes incoming values to the right object.
         m_DigitalInputList.Add( INIT_SYSTEM__DigitalInput__, INIT_SYSTEM );
        
        ENABLE_POLLING = new Crestron.Logos.SplusObjects.DigitalInput( ENABLE_POLLING__DigitalInput__, this );
         m_DigitalInputList.Add( ENABLE_POLLING__DigitalInput__, ENABLE_POLLING );
        
        POWER_ON_SYSTEM = new Crestron.Logos.SplusObjects.DigitalInput( POWER_ON_SYSTEM__DigitalInput__, this );
         m_DigitalInputList.Add( POWER_ON_SYSTEM__DigitalInput__, POWER_ON_SYSTEM );
        
        POWER_OFF_SYSTEM = new Crestron.Logos.SplusObjects.DigitalInput( POWER_OFF_SYSTEM__DigitalInput__, this );
         m_DigitalInputList.Add( POWER_OFF_SYSTEM__DigitalInput__, POWER_OFF_SYSTEM );
        
        POWER_TOGGLE_SYSTEM = new Crestron.Logos.SplusObjects.DigitalInput( POWER_TOGGLE_SYSTEM__DigitalInput__, this );
         m_DigitalInputList.Add( POWER_TOGGLE_SYSTEM__DigitalInput__, POWER_TOGGLE_SYSTEM );
        
        MUTE_ON_OUTPUT_1 = new Crestron.Logos.SplusObjects.DigitalInput( MUTE_ON_OUTPUT_1__DigitalInput__, this );
         m_DigitalInputList.Add( MUTE_ON_OUTPUT_1__DigitalInput__, MUTE_ON_OUTPUT_1 );
        
        MUTE_OFF_OUTPUT_1 = new Crestron.Logos.SplusObjects.DigitalInput( MUTE_OFF_OUTPUT_1__DigitalInput__, this );
         m_DigitalInputList.Add( MUTE_OFF_OUTPUT_1__DigitalInput__, MUTE_OFF_OUTPUT_1 );
        
        MUTE_ON_OUTPUT_2 = new Crestron.Logos.SplusObjects.DigitalInput( MUTE_ON_OUTPUT_2__DigitalInput__, this );
         m_DigitalInputList.Add( MUTE_ON_OUTPUT_2__DigitalInput__, MUTE_ON_OUTPUT_2 );
        
        MUTE_OFF_OUTPUT_2 = new Crestron.Logos.SplusObjects.DigitalInput( MUTE_OFF_OUTPUT_2__DigitalInput__, this );
         m_DigitalInputList.Add( MUTE_OFF_OUTPUT_2__DigitalInput__, MUTE_OFF_OUTPUT_2 );
        
        MUTE_ON_OUTPUT_3 = new Crestron.Logos.SplusObjects.DigitalInput( MUTE_ON_OUTPUT_3__DigitalInput__, this );
         m_DigitalInputList.Add( MUTE_ON_OUTPUT_3__DigitalInput__, MUTE_ON_OUTPUT_3 );
        
        MUTE_OFF_OUTPUT_3 = new Crestron.Logos.SplusObjects.DigitalInput( MUTE_OFF_OUTPUT_3__DigitalInput__, this );
         m_DigitalInputList.Add( MUTE_OFF_OUTPUT_3__DigitalInput__, MUTE_OFF_OUTPUT_3 );
        
        MUTE_ON_OUTPUT_4 = new Crestron.Logos.SplusObjects.DigitalInput( MUTE_ON_OUTPUT_4__DigitalInput__, this );
         m_DigitalInputList.Add( MUTE_ON_OUTPUT_4__DigitalInput__, MUTE_ON_OUTPUT_4 );
        
        MUTE_OFF_OUTPUT_4 = new Crestron.Logos.SplusObjects.DigitalInput( MUTE_OFF_OUTPUT_4__DigitalInput__, this );
         m_DigitalInputList.Add( MUTE_OFF_OUTPUT_4__DigitalInput__, MUTE_OFF_OUTPUT_4 );
        
        FB_SYSTEM_BUSY = new Crestron.Logos.SplusObjects.DigitalOutput( FB_SYSTEM_BUSY__DigitalOutput__, this );
         m_DigitalOutputList.Add( FB_SYSTEM_BUSY__DigitalOutput__, FB_SYSTEM_BUSY );
        
        FB_SYSTEM_IS_ON = new Crestron.Logos.SplusObjects.DigitalOutput( FB_SYSTEM_IS_ON__DigitalOutput__, this );
         m_DigitalOutputList.Add( FB_SYSTEM_IS_ON__DigitalOutput__, FB_SYSTEM_IS_ON );
        
        FB_SYSTEM_IS_OFF = new Crestron.Logos.SplusObjects.DigitalOutput( FB_SYSTEM_IS_OFF__DigitalOutput__, this );
         m_DigitalOutputList.Add( FB_SYSTEM_IS_OFF__DigitalOutput__, FB_SYSTEM_IS_OFF );
        
        FB_MUTE_ON_OUTPUT_1 = new Crestron.Logos.SplusObjects.DigitalOutput( FB_MUTE_ON_OUTPUT_1__DigitalOutput__, this );
         m_DigitalOutputList.Add( FB_MUTE_ON_OUTPUT_1__DigitalOutput__, FB_MUTE_ON_OUTPUT_1 );
        
        FB_MUTE_ON_OUTPUT_2 = new Crestron.Logos.SplusObjects.DigitalOutput( FB_MUTE_ON_OUTPUT_2__DigitalOutput__, this );
         m_DigitalOutputList.Add( FB_MUTE_ON_OUTPUT_2__DigitalOutput__, FB_MUTE_ON_OUTPUT_2 );
        
        FB_MUTE_ON_OUTPUT_3 = new Crestron.Logos.SplusObjects.DigitalOutput( FB_MUTE_ON_OUTPUT_3__DigitalOutput__, this );
         m_DigitalOutputList.Add( FB_MUTE_ON_OUTPUT_3__DigitalOutput__, FB_MUTE_ON_OUTPUT_3 );
        
        FB_MUTE_ON_OUTPUT_4 = new Crestron.Logos.SplusObjects.DigitalOutput( FB_MUTE_ON_OUTPUT_4__DigitalOutput__, this );
         m_DigitalOutputList.Add( FB_MUTE_ON_OUTPUT_4__DigitalOutput__, FB_MUTE_ON_OUTPUT_4 );
        
        AI_OUTPUT_1_GAIN = new Crestron.Logos.SplusObjects.AnalogInput( AI_OUTPUT_1_GAIN__AnalogSerialInput__, this );
        m_AnalogInputList.Add( AI_OUTPUT_1_GAIN__AnalogSerialInput__, AI_OUTPUT_1_GAIN );
        
        AI_OUTPUT_2_GAIN = new Crestron.Logos.SplusObjects.AnalogInput( AI_OUTPUT_2_GAIN__AnalogSerialInput__, this );
        m_AnalogInputList.Add( AI_OUTPUT_2_GAIN__AnalogSerialInput__, AI_OUTPUT_2_GAIN );
        
        AI_OUTPUT_3_GAIN = new Crestron.Logos.SplusObjects.AnalogInput( AI_OUTPUT_3_GAIN__AnalogSerialInput__, this );
        m_AnalogInputList.Add( AI_OUTPUT_3_GAIN__AnalogSerialInput__, AI_OUTPUT_3_GAIN );
        
        AI_OUTPUT_4_GAIN = new Crestron.Logos.SplusObjects.AnalogInput( AI_OUTPUT_4_GAIN__AnalogSerialInput__, this );
        m_AnalogInputList.Add( AI_OUTPUT_4_GAIN__AnalogSerialInput__, AI_OUTPUT_4_GAIN );
        
        AO_CHANNEL_1_ALLARMS = new Crestron.Logos.SplusObjects.AnalogOutput( AO_CHANNEL_1_ALLARMS__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( AO_CHANNEL_1_ALLARMS__AnalogSerialOutput__, AO_CHANNEL_1_ALLARMS );
        
        AO_CHANNEL_2_ALLARMS = new Crestron.Logos.SplusObjects.AnalogOutput( AO_CHANNEL_2_ALLARMS__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( AO_CHANNEL_2_ALLARMS__AnalogSerialOutput__, AO_CHANNEL_2_ALLARMS );
        
        AO_CHANNEL_3_ALLARMS = new Crestron.Logos.SplusObjects.AnalogOutput( AO_CHANNEL_3_ALLARMS__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( AO_CHANNEL_3_ALLARMS__AnalogSerialOutput__, AO_CHANNEL_3_ALLARMS );
        
        AO_CHANNEL_4_ALLARMS = new Crestron.Logos.SplusObjects.AnalogOutput( AO_CHANNEL_4_ALLARMS__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( AO_CHANNEL_4_ALLARMS__AnalogSerialOutput__, AO_CHANNEL_4_ALLARMS );
        
        AO_OUTPUT_1_GAIN = new Crestron.Logos.SplusObjects.AnalogOutput( AO_OUTPUT_1_GAIN__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( AO_OUTPUT_1_GAIN__AnalogSerialOutput__, AO_OUTPUT_1_GAIN );
        
        AO_OUTPUT_2_GAIN = new Crestron.Logos.SplusObjects.AnalogOutput( AO_OUTPUT_2_GAIN__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( AO_OUTPUT_2_GAIN__AnalogSerialOutput__, AO_OUTPUT_2_GAIN );
        
        AO_OUTPUT_3_GAIN = new Crestron.Logos.SplusObjects.AnalogOutput( AO_OUTPUT_3_GAIN__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( AO_OUTPUT_3_GAIN__AnalogSerialOutput__, AO_OUTPUT_3_GAIN );
        
        AO_OUTPUT_4_GAIN = new Crestron.Logos.SplusObjects.AnalogOutput( AO_OUTPUT_4_GAIN__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( AO_OUTPUT_4_GAIN__AnalogSerialOutput__, AO_OUTPUT_4_GAIN );
        
        TX__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( TX__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( TX__DOLLAR____AnalogSerialOutput__, TX__DOLLAR__ );
        
        // The buffer holds up to 2048 bytes of received data until the RX$ handler gathers or
        // clears it.
        RX__DOLLAR__ = new Crestron.Logos.SplusObjects.BufferInput( RX__DOLLAR____AnalogSerialInput__, 2048, this );
        m_StringInputList.Add( RX__DOLLAR____AnalogSerialInput__, RX__DOLLAR__ );
        
        
        // Only pushes (rising edges) are handled for the digital inputs. Releases raise no event,
        // and ENABLE_POLLING has no handler because the main loop reads its value directly.
        INIT_SYSTEM.OnDigitalPush.Add( new InputChangeHandlerWrapper( INIT_SYSTEM_OnPush_0, false ) );
        POWER_ON_SYSTEM.OnDigitalPush.Add( new InputChangeHandlerWrapper( POWER_ON_SYSTEM_OnPush_1, false ) );
        POWER_OFF_SYSTEM.OnDigitalPush.Add( new InputChangeHandlerWrapper( POWER_OFF_SYSTEM_OnPush_2, false ) );
        POWER_TOGGLE_SYSTEM.OnDigitalPush.Add( new InputChangeHandlerWrapper( POWER_TOGGLE_SYSTEM_OnPush_3, false ) );
        MUTE_ON_OUTPUT_1.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTE_ON_OUTPUT_1_OnPush_4, false ) );
        MUTE_OFF_OUTPUT_1.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTE_OFF_OUTPUT_1_OnPush_5, false ) );
        MUTE_ON_OUTPUT_2.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTE_ON_OUTPUT_2_OnPush_6, false ) );
        MUTE_OFF_OUTPUT_2.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTE_OFF_OUTPUT_2_OnPush_7, false ) );
        MUTE_ON_OUTPUT_3.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTE_ON_OUTPUT_3_OnPush_8, false ) );
        MUTE_OFF_OUTPUT_3.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTE_OFF_OUTPUT_3_OnPush_9, false ) );
        MUTE_ON_OUTPUT_4.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTE_ON_OUTPUT_4_OnPush_10, false ) );
        MUTE_OFF_OUTPUT_4.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTE_OFF_OUTPUT_4_OnPush_11, false ) );
        // The gain handlers run on every analog change, so each new value sends one command frame
        // and one status request when it passes the range check.
        AI_OUTPUT_1_GAIN.OnAnalogChange.Add( new InputChangeHandlerWrapper( AI_OUTPUT_1_GAIN_OnChange_12, false ) );
        AI_OUTPUT_2_GAIN.OnAnalogChange.Add( new InputChangeHandlerWrapper( AI_OUTPUT_2_GAIN_OnChange_13, false ) );
        AI_OUTPUT_3_GAIN.OnAnalogChange.Add( new InputChangeHandlerWrapper( AI_OUTPUT_3_GAIN_OnChange_14, false ) );
        AI_OUTPUT_4_GAIN.OnAnalogChange.Add( new InputChangeHandlerWrapper( AI_OUTPUT_4_GAIN_OnChange_15, false ) );
        // Each serial change on RX$ runs the gather-and-parse loop, whether or not a complete
        // frame has arrived yet.
        RX__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( RX__DOLLAR___OnChange_16, false ) );
        
        // SplusNVRAM declares no fields, so this registers an empty set of values to keep.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    /// <summary>
    /// Creates the math helper. It must exist before any gain change or any reply with a gain
    /// arrives, since both call into it.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        MATH  = new MathOperation.MathOperations();        
        
    }
    
    /// <summary>
    /// Passes the instance name, reference ID and encoding straight to the base class, and does no
    /// work of its own.
    /// </summary>
    public UserModuleClass_BRIRELIX ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}

    
    /// <summary>
    /// Returns 1 when obj is null and 0 otherwise, giving integer results in place of bool.
    /// </summary>
    public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
    
    
    /// <summary>
    /// Non-volatile storage structure for the module. It has no fields, so nothing is kept across
    /// restarts.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base ( __caller__ ) {}
        
        
    }
    
    /// <summary>
    /// Thin wrapper over CEvent that turns the bool results of Reset, Set and Wait into 1 or 0.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        /// <summary>
        /// Returns 1 if the event was signalled within timeOutInMs and 0 if the wait timed out.
        /// </summary>
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    /// <summary>
    /// Thin wrapper over CMutex. WaitForMutex returns 1 or 0 in place of the base class's bool.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
     }
     
}
}
