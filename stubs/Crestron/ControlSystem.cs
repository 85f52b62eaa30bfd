// Stand-in for the Crestron control system that runs the SIMPL program: it starts a SIMPL+
// module, drives its inputs and is told of its outputs, each signal by its name in the module
// (RX$ for RX__DOLLAR__).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    public class ControlSystem
    {
        readonly SplusObject module;
        readonly Dictionary<string, object> signals = new Dictionary<string, object>();

        /// <summary>
        /// An output's name and new value: a ushort, or the text of a string output.
        /// </summary>
        public event Action<string, object> OutputChanged;

        public ControlSystem(SplusObject module)
        {
            this.module = module;
            module.LogosSplusInitialize();
            module.LogosSimplSharpInitialize();
            foreach (FieldInfo field in module.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                string name = field.Name.Replace("__DOLLAR__", "$");
                object signal = field.GetValue(module);
                if (signal is Output output)
                    output.Changed = value => OutputChanged?.Invoke(name, value);
                else if (signal is StringOutput text)
                    text.Changed = value => OutputChanged?.Invoke(name, value);
                signals[name] = signal;
            }
        }

        /// <summary>
        /// Sets the inputs' starting values, then runs FunctionMain on a background thread.
        /// </summary>
        public void Start(IDictionary<string, ushort> startValues)
        {
            foreach (KeyValuePair<string, ushort> startValue in startValues)
                Store(startValue.Key, startValue.Value);
            new Thread(() => module.FunctionMain(null)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Sets a digital or analog input; its handlers run on the calling thread.
        /// </summary>
        public void Set(string name, ushort value)
        {
            foreach (InputChangeHandlerWrapper handler in Store(name, value))
                handler.Invoke();
        }

        public void Push(string name)
        {
            Set(name, 1);
            Set(name, 0);
        }

        /// <summary>
        /// Appends text to a buffer input and runs its handlers on the calling thread.
        /// </summary>
        public void Send(string name, string text)
        {
            BufferInput buffer = (BufferInput)signals[name];
            buffer.UpdateValue(buffer + text);
            foreach (InputChangeHandlerWrapper handler in buffer.OnSerialChange)
                handler.Invoke();
        }

        public ushort Value(string name)
        {
            return ((Output)signals[name]).Value;
        }

        // Stores an input's value and gives the handlers that the change runs: an analog
        // input's on every change, a digital input's on a rise only.
        List<InputChangeHandlerWrapper> Store(string name, ushort value)
        {
            if (signals[name] is AnalogInput analog)
            {
                analog.UshortValue = value;
                return analog.OnAnalogChange;
            }
            DigitalInput digital = (DigitalInput)signals[name];
            bool rise = digital.Value == 0 && value != 0;
            digital.Value = value;
            return rise ? digital.OnDigitalPush : new List<InputChangeHandlerWrapper>();
        }
    }
}
