// Part of the Android host stand-in: Window, window manager, display, key events and view enums.
using System;
using Android.Runtime;

namespace Android.Views
{
    public enum WindowFeatures { NoTitle = 1, IndeterminateProgress = 5, ActionBar = 8 }

    [Flags]
    public enum SoftInput { StateHidden = 2, StateVisible = 4, AdjustResize = 16, AdjustPan = 32 }

    public enum SurfaceOrientation { Rotation0 = 0 }

    [Flags]
    public enum GravityFlags { Bottom = 80 }

    public enum KeyEventActions { Down = 0, Up = 1 }

    public enum Keycode { Back = 4, Enter = 66 }

    public abstract class InputEvent : Java.Lang.Object { }

    public class KeyEvent : InputEvent
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public abstract class Window : Java.Lang.Object
    {
        public virtual void SetSoftInputMode(SoftInput mode) { }
        public virtual void SetBackgroundDrawableResource(int resId) { }
    }

    internal sealed class HostWindow : Window { }

    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        internal static readonly WindowManager Instance = new();
        public Display DefaultDisplay { get; } = new Display();
    }

    public sealed class Display : Java.Lang.Object
    {
        /// <summary>
        /// Rotation stays Rotation0 in this stub, even after the host flips the configuration
        /// orientation, whereas Android's Display reports the screen's current rotation.
        /// </summary>
        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1 }

    [Flags]
    public enum ShowFlags { Forced = 2 }

    public enum ImeAction { Unspecified = 0, Search = 3, Next = 5, Done = 6 }

    public sealed class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) => true;
        public bool ShowSoftInput(View view, ShowFlags flags) => true;
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { }
    }
}
