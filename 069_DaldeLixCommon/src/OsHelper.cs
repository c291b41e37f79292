using System;
using System.Runtime.Versioning;
using InteropServices = System.Runtime.InteropServices;

namespace DaldeLix.Common;

/// <summary>
/// Windows-only because the name lookups read the Windows registry.
/// </summary>
[SupportedOSPlatform("windows")]
public static class OsHelper
{
    /// <summary>
    ///     Gets the kernel architecture of the OS.
    /// </summary>
    public static string Architecture =>
        Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit";

    /// <summary>
    ///     Gets the friendly name of the OS.
    /// </summary>
    public static string FriendlyName
    {
        get
        {
            // An empty registry result falls back to the runtime's OS version string, so this
            // property never returns empty.
            var regKeyOutput = GetFriendlyNameFromRegistry();
            if (!string.IsNullOrEmpty(regKeyOutput))
            {
                return regKeyOutput;
            }

            return Environment.OSVersion.VersionString;
        }
    }

    /// <summary>
    ///     Gets the friendly name of the OS with any required adjusting for recent versions.
    ///     This does not include edition info compared to FriendlyName.
    /// </summary>
    public static string AdjustedFriendlyOSName
    {
        get
        {
            var regKeyOutput = GetAdjustedFriendlyOSName();
            if (!string.IsNullOrEmpty(regKeyOutput))
            {
                return regKeyOutput;
            }
            return Environment.OSVersion.VersionString;
        }
    }

    /// <summary>
    /// Returns OpSysType
    /// </summary>
    /// <returns></returns>
    public static OpSysType GetOpSysType()
    {
        var opSys = OpSysType.Unsupported;
        // Only majors 5, 6 and 10 are mapped, and any other major stays Unsupported. Windows 11
        // also reports major 10, so it maps to Windows10 here.
        switch (Environment.OSVersion.Version.Major)
        {
            #region Major==6
            case 6:
                // 6.1: Win 7, Server 2008 R2
                // 6.2: Win 8, Server 2012
                // 6.3: Win 8.1, Server 2012R2
                switch (Environment.OSVersion.Version.Minor)
                {
                    case 1:
                        opSys = OpSysType.Windows7;
                        break; // or OpSysName.Server2008R2
                    case 2:
                        opSys = OpSysType.Windows8;
                        break; // or OpSysName.Server2012
                    case 3:
                        opSys = OpSysType.Windows8_1;
                        break; // or OpSysName.Server2012R2
                    case 0:
                        opSys = OpSysType.Vista;
                        break; // or OpSysName.Server2008
                    default:
                        break;
                }
                break;
            #endregion

            #region Major==5
            case 5:
                opSys = OpSysType.XP; break; // or OpSysName.Server2003
            #endregion

            #region Major==10
            case 10:
                // 10.0: Win 10, Server Edition.
                opSys = OpSysType.Windows10;
                break;
                #endregion
        }
        return opSys;
    }

    /// <summary>
    /// Returns friendly OS name from registry
    /// </summary>
    /// <returns></returns>
    private static string GetFriendlyNameFromRegistry()
    {
        // Missing values read as "", so each later step must tolerate empty strings.
        var editionInfo = RegistryHelper.GetRegKeyString("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "EditionID", ""); // i.e. Professional, Enterprise
        string product = "";
        
        // Determine OS version
        if (Environment.OSVersion.Version.Major == 10 && Environment.OSVersion.Version.Build >= 22000)
        {
            // Windows 11 is on version 10, but has build versions 22000 or higher.
            if (Environment.OSVersion.Version.Build >= 22000)
            {
                // There is no reliable ProductName in registry for Windows 11.
                product = "Windows 11 " + editionInfo; // i.e. Windows 11 Professional, Windows 11 Enterprise
            }
        }
        else
        {
            // There is a ProductName registry key for pre-Windows 11 OSes.
            product = RegistryHelper.GetRegKeyString("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "ProductName", ""); // i.e. Windows 10 Enterprise, Windows 10 Professional
        }

        // Empty means ProductName was missing on a pre-Windows 11 system. The caller then uses the
        // OS version string.
        if (string.IsNullOrEmpty(product))
            return string.Empty;

        // Always non-empty. For example, build 22631 gives "10.0.22631", producing "Windows 11
        // Enterprise 10.0.22631".
        string version = $"{Environment.OSVersion.Version.Major}.{Environment.OSVersion.Version.Minor}.{Environment.OSVersion.Version.Build}"; //i.e. 6.2.2000
        string servicePack = RegistryHelper.GetRegKeyString("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "CSDVersion", "");//i.e Service Pack 1

        if (!string.IsNullOrEmpty(version))
            product += " " + version;

        if (!string.IsNullOrEmpty(servicePack))
            product += " " + servicePack;

        return product;
    }

    private static string GetAdjustedFriendlyOSName()
    {
        // Returns "Windows11" with no space, to match the enum-name style that
        // GetOpSysType().ToString() gives (e.g. "Windows10").
        if (Environment.OSVersion.Version.Major == 10)
        {
            // Windows 11 is on version 10, but has build versions 22000 or higher.
            if (Environment.OSVersion.Version.Build >= 22000)
            {
                return  "Windows11";
            }
        }
        return GetOpSysType().ToString();
    }
}
