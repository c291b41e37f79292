namespace DaldeLix.UX.WPF.Controls
{
    using System.Windows.Controls;

    /// <summary>
    /// Specialized menu item. Currently, provides no unique functionality
    /// </summary>
    public class UXMenuItem : MenuItem
    {
    }
}
