namespace DaldeLix.UXLib
{
    /// <summary>
    /// This enum is provided as a convenience for the standard
    /// sections of the console tray menu: a plugin section,
    /// a base section and a closing section.
    /// </summary>
    public enum ConsoleTrayMenuSection
    {
        /// <summary>
        /// Displays plugin section.
        /// </summary>
        PluginSection = 0,

        /// <summary>
        /// Displays the standard sections of the Client Console menu.
        /// </summary>
        BaseSection = 1,

        /// <summary>
        /// Displays closing sections of the Client Console menu.
        /// </summary>
        CloseSection = 2
    }
}
