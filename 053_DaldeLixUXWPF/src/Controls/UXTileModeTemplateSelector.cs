using System.Windows;
using System.Windows.Controls;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// StyleSelector class to select templates based on mode
    /// </summary>
    public class UXTileModeTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the datatemplate for small tile
        /// </summary>
        public DataTemplate SmallDataTemplate { get; set; }

        /// <summary>
        /// Gets or sets the datatemplate for medium tile
        /// </summary>
        public DataTemplate MediumDataTemplate { get; set; }

        /// <summary>
        /// Gets or sets the datatemplate for large tile
        /// </summary>
        public DataTemplate LargeModeDataTemplate { get; set; }

        /// <summary>
        /// Returns the template from the resource dictionary based on tile mode
        /// </summary>
        /// <param name="item">Tile mode</param>
        /// <param name="container">dependency object</param>
        /// <returns>dataTemplage for the specified mode as resource from the resourse dictionary</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item gives no template and the container keeps its default content.
            if (item == null)
            {
                return null;
            }

            // Here item is the mode of UX tile, need not be casted to FrameworkElement
            // Whereas container is the actual control, so should be casted to check the type
            if (container is not FrameworkElement element)
            {
                // The element variable is not used; the check only rejects containers that are not
                // FrameworkElement.
                return null;
            }

            // The unboxing cast throws InvalidCastException if the item is anything other than a
            // boxed UXTileMode.
            switch ((UXTileMode)item)
            {
                case UXTileMode.Small: return this.SmallDataTemplate;
                case UXTileMode.Medium: return this.MediumDataTemplate;
                case UXTileMode.Large: return this.LargeModeDataTemplate;
                // Undefined enum values fall back to the large template rather than returning
                // null.
                default: return this.LargeModeDataTemplate;
            }
        }
    }
}
