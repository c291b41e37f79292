using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Class UXListBox.
    /// </summary>
    internal class UXListBox : ListBox
    {
        /// <summary>
        /// The list box type property
        /// </summary>
        public static readonly DependencyProperty ListBoxTypeProperty = DependencyProperty.Register("ListBoxType", typeof(UXListBoxType), typeof(UXListBox),
                new FrameworkPropertyMetadata(UXListBoxType.Standard, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the type of the list box.
        /// </summary>
        /// <value>The type of the list box.</value>
        public UXListBoxType ListBoxType
        {
            // ListBoxType is marked AffectsRender, so changing it triggers a redraw. Theming by
            // type is left to the style.
            get => (UXListBoxType)GetValue(ListBoxTypeProperty);

            set => SetValue(ListBoxTypeProperty, value);
        }
    }
}
