// Part of the Android host stand-in: dialog event arguments.
using System;
using Android.Views;

namespace Android.Content
{
    public class DialogClickEventArgs : EventArgs { }

    public class DialogKeyEventArgs : EventArgs
    {
        public DialogKeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; }
        public bool Handled { get; set; }
        public Keycode KeyCode { get; }
    }
}
