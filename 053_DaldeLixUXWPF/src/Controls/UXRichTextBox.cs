/*
 * Extends RichTextBox with a single RichTextBoxType dependency property, defaulting to Default; no
 * other behavior is added.
 */
using System.Windows;
using System.Windows.Controls;

namespace DaldeLix.UX.WPF.Controls
{
    public class UXRichTextBox : RichTextBox
    {
        /// <summary>
        /// Metadata carries no flags, so changing the type does not by itself trigger a re-measure
        /// or re-render.
        /// </summary>
        public static readonly DependencyProperty RichTextBoxTypeProperty =
            DependencyProperty.Register("RichTextBoxType", typeof(UXRichTextBoxType), typeof(UXRichTextBox),
                new FrameworkPropertyMetadata(UXRichTextBoxType.Default));
        
        public UXRichTextBoxType RichTextBoxType
        {
            get => (UXRichTextBoxType)GetValue(RichTextBoxTypeProperty);
            set => SetValue(RichTextBoxTypeProperty, value);
        }
    }
}
