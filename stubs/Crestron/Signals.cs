// Stand-in for the SIMPL+ runtime of the Crestron control system: the strings and signals that
// a SIMPL+ module is built from. Inputs are driven by ControlSystem; outputs tell it each new
// value.
using System;
using System.Collections.Generic;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding
    {
        eEncodingASCII
    }

    /// <summary>
    /// Text of 8-bit chars, at most its declared length.
    /// </summary>
    public class CrestronString
    {
        readonly int maxLength;
        string text = "";

        public CrestronString(CrestronStringEncoding encoding, int maxLength, SplusObject owner)
        {
            this.maxLength = maxLength;
        }

        public virtual void UpdateValue(string value)
        {
            text = value.Length > maxLength ? value.Substring(0, maxLength) : value;
        }

        public override string ToString() { return text; }
        public override bool Equals(object obj) { return obj != null && text == obj.ToString(); }
        public override int GetHashCode() { return text.GetHashCode(); }

        public static implicit operator string(CrestronString value) { return value.text; }

        public static implicit operator CrestronString(string value)
        {
            CrestronString result = new CrestronString(CrestronStringEncoding.eEncodingASCII, value.Length, null);
            result.UpdateValue(value);
            return result;
        }

        public static bool operator ==(CrestronString left, string right) { return left.text == right; }
        public static bool operator !=(CrestronString left, string right) { return left.text != right; }
    }

    /// <summary>
    /// A serial input that keeps what arrives until the module takes it out.
    /// </summary>
    public class BufferInput : CrestronString
    {
        public readonly List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();

        public BufferInput(uint index, int maxLength, SplusObject owner) : base(CrestronStringEncoding.eEncodingASCII, maxLength, owner) { }
    }

    public class StringOutput : CrestronString
    {
        internal Action<string> Changed;

        public StringOutput(uint index, SplusObject owner) : base(CrestronStringEncoding.eEncodingASCII, 65535, owner) { }

        public override void UpdateValue(string value)
        {
            base.UpdateValue(value);
            Changed?.Invoke(this);
        }
    }

    public class DigitalInput
    {
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();

        public DigitalInput(uint index, SplusObject owner) { }

        public ushort Value { get; internal set; }
    }

    public class AnalogInput
    {
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();

        public AnalogInput(uint index, SplusObject owner) { }

        public ushort UshortValue { get; internal set; }
    }

    /// <summary>
    /// A digital or analog output: the host is told each change of its value.
    /// </summary>
    public class Output
    {
        ushort value;
        internal Action<ushort> Changed;

        public ushort Value
        {
            get { return value; }
            set
            {
                if (this.value == value)
                    return;
                this.value = value;
                Changed?.Invoke(value);
            }
        }
    }

    public class DigitalOutput : Output
    {
        public DigitalOutput(uint index, SplusObject owner) { }
    }

    public class AnalogOutput : Output
    {
        public AnalogOutput(uint index, SplusObject owner) { }
    }

    public class SignalEventArgs : EventArgs
    {
    }

    public class InputChangeHandlerWrapper
    {
        readonly Func<object, object> handler;

        // The second argument is not used by this stand-in.
        public InputChangeHandlerWrapper(Func<object, object> handler, bool option)
        {
            this.handler = handler;
        }

        internal void Invoke()
        {
            handler(new SignalEventArgs());
        }
    }
}
