using System;
using System.Runtime.Versioning;
using System.Xml.Serialization;

namespace DaldeLix.Common {
    /// <summary>
    /// Enumeration for secure wipe methods.
    /// </summary>
    [Obsolete("This enum definition has been marked as obsolete and it will be removed in future releases", false)]
    public enum SecureWipeMethod {
        /// <summary>
        /// 1 pass with 0's.
        /// </summary>
        NIST800_88,
        /// <summary>
        /// 3 pass DOD 5220.22-M ECE
        /// </summary>
        DOD5220,
        /// <summary>
        /// 7 pass DOD 5220.22-M ECE
        /// </summary>
        DOD5220M,
        /// <summary>
        /// per byte pass number defined in ProtocolSettings.xml
        /// </summary>
        Custom
    };

    /// <summary>
    /// Each member is a single bit, so values combine with |; for example Key | Value is 5 and all
    /// four together are 15.
    /// </summary>
    [Flags]
    public enum RegChangeNotifyFilter {
        Key = 1,
        Attribute = 2,
        Value = 4,
        Security = 8,
    };

    /// <summary>
    /// Boot through Disabled take implicit values 0 to 4. AutomaticDelayed is pinned at 101, so
    /// adding members after Disabled continues at 5 without clashing with it.
    /// </summary>
    public enum StartMode {
        Boot,
        System,
        Automatic,
        Manual,
        Disabled,
        AutomaticDelayed = 101,
    };

    [SupportedOSPlatform("windows")]
    public enum SECURITY_IMPERSONATION_LEVEL {
        SecurityAnonymous,
        SecurityIdentification,
        SecurityImpersonation,
        SecurityDelegation
    };

    [SupportedOSPlatform("windows")]
    public enum TOKEN_TYPE {
        /// <summary>
        /// Numbering starts at 1, so default(TOKEN_TYPE) is 0, which names no member.
        /// TokenImpersonation follows as 2.
        /// </summary>
        TokenPrimary = 1,
        TokenImpersonation
    };

    [SupportedOSPlatform("windows")]
    public enum SC_ACTION_TYPE {
        /// <summary>
        /// The values are explicit, so reordering these members does not change their numbers.
        /// </summary>
        SC_ACTION_NONE = 0,
        SC_ACTION_RESTART = 1,
        SC_ACTION_REBOOT = 2,
        SC_ACTION_RUN_COMMAND = 3
    };

    [SupportedOSPlatform("windows")]
    public enum TOKEN_ELEVATION_TYPE {
        /// <summary>
        /// Starts at 1 like TOKEN_TYPE, so Full is 2, Limited is 3, and a zero value matches no
        /// member.
        /// </summary>
        TokenElevationTypeDefault = 1,
        TokenElevationTypeFull,
        TokenElevationTypeLimited
    };

    public enum QuietPeriodAction {
        None,
        TrackAndNotify,
        Dormant
    };

    /// <summary>
    /// Enumerates the running modes of ASP.
    /// </summary>
    /// <remarks>
    /// Values are flags for running modes.
    /// </remarks>
    public enum RunningMode {
        /// <summary>
        /// the running mode is Not Allowed.
        /// </summary>
        NotAllowed = 0,

        /// <summary>
        /// the running mode is service mode.
        /// </summary>
        ServiceMode = 1,

        /// <summary>
        /// the running mode is user mode.
        /// </summary>
        UserMode = 2,

        /// <summary>
        /// the running mode is hybrid mode.
        /// </summary>
        HybridMode = 3
    }

    public enum ToasterImageType {
        Default,
        Spinning
    }

    /// <summary>
    /// Implicit values follow declaration order, so inserting a member renumbers every later one.
    /// </summary>
    public enum ToasterMsgResult {
        Clicked,
        CloseBoxClicked,
        TimerExpired
    }
}
