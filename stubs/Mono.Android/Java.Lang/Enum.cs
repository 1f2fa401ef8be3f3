// Part of the Android host stand-in: java.lang.Enum peer base for bound Java enums.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        internal Enum(string name) { Value = name; }
    }
}
