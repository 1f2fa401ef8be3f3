// Part of the Android host stand-in: Android.Content.PM enums used by activity attributes.
using System;

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

    public enum LaunchMode { Multiple = 0, SingleInstance = 3 }

    public enum ScreenOrientation { Landscape = 0, Portrait = 1 }
}
