// Part of the Android host stand-in: text event arguments, input types and transformation methods.
using System;

namespace Android.Text
{
    public interface IEditable : Android.Runtime.IJavaObject { }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
        TextVariationPassword = 0x80, NumberFlagSigned = 0x1000, NumberFlagDecimal = 0x2000, TextFlagMultiLine = 0x20000,
    }
}

namespace Android.Text.Method
{
    public interface ITransformationMethod : Android.Runtime.IJavaObject { }
}
