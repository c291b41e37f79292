/*
 * Split button kinds. Every value except Standard is marked obsolete, so any use of those values
 * raises a build warning that points to ButtonColor instead.
 */
namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// The whole enum also carries a Windows metadata Deprecate marker, whose message says the
    /// control is not styled yet.
    /// </summary>
    [Windows.Foundation.Metadata.Deprecated("This control has not been styled yet and should not be used", Windows.Foundation.Metadata.DeprecationType.Deprecate, (uint)1)]
    public enum TorritixSplitButtonType
    {
        Standard,
        [System.Obsolete("2018: PrimaryAction type is deprecated and will be removed in the future. Use property ButtonColor=Blue instead.")]
        PrimaryAction,
        [System.Obsolete("2018: PrimaryCreateAction type is deprecated and will be removed in the future. Use property ButtonColor=Green instead.")]
        PrimaryCreateAction,
        [System.Obsolete("2018: PrimaryDestructiveAction type is deprecated and will be removed in the future. Use property ButtonColor=Red instead.")]
        PrimaryDestructiveAction,
        [System.Obsolete("2018: SecondaryAction type is deprecated and will be removed in the future. Use property ButtonColor=White instead.")]
        SecondaryAction
    }
}
