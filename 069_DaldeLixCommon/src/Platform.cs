/*
 * Picks the platform implementation for the running OS once and hands out that same object on
 * every later read of Instance.
 */
namespace DaldeLix.Common;

public static class Platform
{
    public enum OS { Unknown, Windows, Linux, Mac }

    public enum Family { Unknown, Windows, Unix }

    public const uint NoUserSession = 0xFFFFFFFF;

    private static readonly object instanceLock = new();

    private static IPlatform instance;

    public static IPlatform Instance
    {
        get
        {
            lock (instanceLock)
            {
                // The lock makes only one instance get created when threads race on first access.
                return instance ??= CreatePlatform();
            }
        }
    }

    private static IPlatform CreatePlatform()
    {
        if (OperatingSystem.IsWindows())
        {
            return new PlatformWindows(new PlatformWindowsHelper());
        }
        if (OperatingSystem.IsLinux())
        {
            return new PlatformLinux();
        }
        // Any OS other than Windows or Linux, including Mac, fails here on first access to
        // Instance.
        throw new Exception("Unsupported platform");
    }
}
