// The host's part, and no more: starts one SIMPL+ module joined to the amplifier stand-in with
// the NAME=value starting values it is given, then drives the module from standard input.
// NAME pushes that digital input; NAME=value sets a digital or analog input (-65 is 65471).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AmplifierStub;
using Crestron.Logos.SplusObjects;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            SplusObject module = args[0] switch
            {
                "GARSALIN_CA_1604" => new UserModule_GARSALIN_CA_1604.UserModuleClass_GARSALIN_CA_1604(args[0], "1", CrestronStringEncoding.eEncodingASCII),
                "BRIRELIX" => new UserModule_BRIRELIX.UserModuleClass_BRIRELIX(args[0], "1", CrestronStringEncoding.eEncodingASCII),
                _ => throw new ArgumentException("unknown module " + args[0]),
            };
            ControlSystem host = new ControlSystem(module);
            host.OutputChanged += (name, value) => Console.WriteLine(name + " = " + (value is string text
                ? BitConverter.ToString(Encoding.Latin1.GetBytes(text)).Replace('-', ' ')
                : ((short)(ushort)value).ToString()));
            new Amplifier().Join(host);
            host.Start(args.Skip(1).Select(Setting).ToDictionary(setting => setting.Key, setting => setting.Value));

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Contains('='))
                {
                    KeyValuePair<string, ushort> setting = Setting(line);
                    host.Set(setting.Key, setting.Value);
                }
                else if (line.Trim() != "")
                    host.Push(line.Trim());
            }
        }

        static KeyValuePair<string, ushort> Setting(string text)
        {
            string[] parts = text.Split('=');
            return new KeyValuePair<string, ushort>(parts[0].Trim(), (ushort)int.Parse(parts[1]));
        }
    }
}
