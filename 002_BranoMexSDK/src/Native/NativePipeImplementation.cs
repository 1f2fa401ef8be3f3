/*
 * Lazily picks one named-pipe service object and caches it for the process: the Windows
 * implementation on Win32NT or Win32Windows, otherwise the Mono one when a System.MonoType type is
 * found, else it throws.
 */
using System;

namespace BranoMex.SDK.Native
{
    public class NativePipeImplementation
    {
        private static INativePipeServices fImplementation;

        private NativePipeImplementation() { }

        public static INativePipeServices GetServices()
        {
            // Once cached, the platform is not checked again.
            if (fImplementation != null)
                return fImplementation;

            if ((Environment.OSVersion.Platform == PlatformID.Win32NT) || (Environment.OSVersion.Platform == PlatformID.Win32Windows))
                fImplementation = new WindowsNativePipe();
            else if (Type.GetType("System.MonoType", false, true) != null)
                fImplementation = new MonoNativePipe();

            if (fImplementation == null)
                throw new Exception("Named pipes not supported by platform");

            return fImplementation;
        }
    }
}
