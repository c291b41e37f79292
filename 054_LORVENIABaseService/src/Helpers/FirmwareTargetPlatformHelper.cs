using System;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Base.Service.Helpers;

/// <summary>
/// The platform name under which the firmware feed offers the builds for a system platform.
/// </summary>
public static class FirmwareTargetPlatformHelper
{
    /// <exception cref="ArgumentOutOfRangeException">for a platform the feed has no builds for.</exception>
    public static string GetTargetPlatform(EnumSystemplatform platform)
    {
        return platform switch
        {
            EnumSystemplatform.KaroTX => "Karo-TX",
            EnumSystemplatform.KaroTXRenesas => "Karo-TXRZ",
            _ => throw new ArgumentOutOfRangeException(nameof(platform), platform, null)
        };
    }
}
