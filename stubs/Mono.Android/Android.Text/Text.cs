// Part of the Android host stand-in: text event arguments, input types and transformation methods.
using System;

namespace Android.Text
{
    public class AfterTextChangedEventArgs : EventArgs { }

    [Flags]
    public enum InputTypes { Null = 0, ClassText = 1 }
}

namespace Android.Text.Method
{
    public interface ITransformationMethod : Android.Runtime.IJavaObject { }
}
