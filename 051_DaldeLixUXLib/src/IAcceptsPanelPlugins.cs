namespace DaldeLix.UXLib
{
    public interface IAcceptsPanelPlugins
    {
        /// <summary>
        /// String identifying this page or panel.
        /// </summary>
        string PageId { get; }

        /// <summary>
        /// A null parentItem adds the item at top level. listOrder places it among its siblings,
        /// and ctl may be null for an item without a panel.
        /// </summary>
        DaldeLix.UXLib.Controls.UXLeftNavItem CreateNavItem
        (
            DaldeLix.UXLib.Controls.UXLeftNavItem parentItem,
            string text,
            string description,
            int listOrder,
            System.Windows.Forms.Control ctl
        );


        /// <summary>
        /// Search for the first occurrence of an item with the specified text property.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        DaldeLix.UXLib.Controls.UXLeftNavItem FindNavItem(string text);
    }
}
