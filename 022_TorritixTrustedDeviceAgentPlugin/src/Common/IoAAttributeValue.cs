/*
 * Fixed string values for the IoA plugin, held as static read-only fields so that every use shares
 * one spelling.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Common
{
    public static class IoAAttributeValue
    {
        #region Fields

        public static readonly string Legacy = "legacy";
        public static readonly string Uefi = "uefi";
        public static readonly string Enabled = "enabled";
        public static readonly string Disabled = "disabled";
        public static readonly string Tripped = "tripped";
        public static readonly string NotTripped = "nottripped";
        public static readonly string Open = "open";
        public static readonly string Closed = "closed";
        public static readonly string Never = "never";
        public static readonly string Reduced = "reduced";
        public static readonly string Clear = "clear";
        public static readonly string Reset = "reset";
        public static readonly string Owned = "owned";
        public static readonly string NotOwned = "notowned";
        /// <summary>
        /// Unlike the lowercase values above, these three keep their own casing, so a
        /// case-sensitive comparison matches only text written exactly as here.
        /// </summary>
        public static readonly string SilentEnable = "SilentEnable";
        public static readonly string AutoOSRecoveryOff = "OFF";
        public static readonly string AutoOSRecovery2 = "2";

        #endregion

    }
}
