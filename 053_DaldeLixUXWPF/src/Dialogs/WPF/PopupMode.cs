namespace DaldeLix.UX.WPF.Dialogs.WPF
{
    /// <summary>
    /// This enum will be extended in the future to other popup type options like "BottomRight...etc."
    /// </summary>
    public enum PopupMode
    {
        /// <summary>
        /// The popup located under the applications tray icon
        /// </summary>
        Default,

        /// <summary>
        /// The popup located under the applications tray icon
        /// </summary>
        Normal = Default,

        /// <summary>
        /// The popup located at center of the application
        /// </summary>
        Center,
    }
}
