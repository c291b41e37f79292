namespace DaldeLix.UX.WPF.ResourceManager
{
    using DaldeLix.UX.WPF.ResourceManager.Enums;

    public sealed partial class ResourceManager
    {
        /// <summary>
        /// The responsive layout the controls follow: None (fixed sizes) until an application installs the
        /// predefined responsive UI.
        /// </summary>
        public static ResponsiveUIType CurrentResponsiveUIType { get; set; } = ResponsiveUIType.None;
    }
}
