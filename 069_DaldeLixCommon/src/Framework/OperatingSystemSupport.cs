#if NETFRAMEWORK
namespace DaldeLix.Common
{
    using System;

    /// <summary>
    /// `OperatingSystem.IsWindows()`/`IsLinux()` as on .NET 5+, for the net48 build (run under Mono).
    /// </summary>
    internal static class OperatingSystemSupport
    {
        extension(OperatingSystem)
        {
            public static bool IsWindows() => Environment.OSVersion.Platform == PlatformID.Win32NT;

            public static bool IsLinux() => Environment.OSVersion.Platform == PlatformID.Unix && System.IO.Directory.Exists("/proc");
        }
    }
}
#endif
