// Part of the Android host stand-in: the host program reaches the phone's internals.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("AndroidHost")]
