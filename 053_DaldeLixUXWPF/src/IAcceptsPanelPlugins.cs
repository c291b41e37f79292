namespace DaldeLix.UX.WPF
{
    /// <summary>
    /// When implemented, allows the Console shell menu system
    /// to recognize and add navigable UIs to the menu structure
    /// </summary>
    internal interface IAcceptsPanelPlugins
    {
        /// <summary>
        ///  Used as the key for populating the menu via the OEMPanel in the Home.xaml 
        /// </summary>
        string PageId { get; }
    }
}
