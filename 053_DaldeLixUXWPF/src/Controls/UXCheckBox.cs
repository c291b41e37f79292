namespace DaldeLix.UX.WPF.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// UX Check box
    /// </summary>
    /// <seealso cref="System.Windows.Controls.CheckBox" />
    public class UXCheckBox : CheckBox
    {
        /// <summary>
        /// <see cref="CheckBoxSizeProperty"/>
        /// </summary>
        public static readonly DependencyProperty CheckBoxSizeProperty =
            DependencyProperty.Register("CheckBoxSize", typeof(UXCheckBoxSize), typeof(UXCheckBox), new PropertyMetadata(UXCheckBoxSize.Small));

        /// <summary>
        /// <see cref="IsErrorProperty"/>
        /// </summary>
        public static readonly DependencyProperty IsErrorProperty =
           DependencyProperty.Register("IsError", typeof(bool), typeof(UXCheckBox), new PropertyMetadata(default(bool)));

        /// <summary>
        /// Initializes static members of the <see cref="UXCheckBox"/> class.
        /// </summary>
        static UXCheckBox()
        {
            // Override the metadata to indicate the DefaultStyleKey of the CheckBox.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UXCheckBox), new FrameworkPropertyMetadata(typeof(UXCheckBox)));
        }

        /// <summary>
        /// Gets or sets the checkbox size.
        /// </summary>
        public UXCheckBoxSize CheckBoxSize
        {
            // The size defaults to Small. Nothing in this class reacts to a change, so any visual
            // difference must come from the style picked up through the default style key.
            get { return (UXCheckBoxSize)this.GetValue(CheckBoxSizeProperty); }
            set { this.SetValue(CheckBoxSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether checkbox in error
        /// </summary>
        public bool IsError
        {
            // Defaults to false. Like the size, it has no change callback here, so only the style
            // can respond to it.
            get { return (bool)this.GetValue(IsErrorProperty); }
            set { this.SetValue(IsErrorProperty, value); }
        }
    }
}
