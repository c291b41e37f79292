namespace DaldeLix.UX.WPF.Controls
{
    using System;

    /// <summary>
    /// Defines the available options for forcing transparency.
    /// </summary>
    [Flags]
    public enum ForceTransparencyOptions
    {
        /// <summary>
        /// Use the external system value for OS transparency.
        /// </summary>
        UseSystem = 0x1,

        /// <summary>
        /// Use the external system value for OS transparency.
        /// </summary>
        Default = UseSystem,

        /// <summary>
        /// Indicates that transparency will only be enabled if the 
        /// <see cref="DependencyProperty"/> is set to <c>True</c>.
        /// </summary>
        UseDependencyProperty = 0x2,

        /// <summary>
        /// Indicates that transparency will be enabled.
        /// </summary>
        EnableTransparency = 0x4,

        /// <summary>
        /// Indicates that transparency will be disabled.
        /// </summary>
        DisableTransparency = 0x8,
    }
}
