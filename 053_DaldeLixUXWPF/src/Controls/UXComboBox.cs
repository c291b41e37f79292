namespace DaldeLix.UX.WPF.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// Represents the UX combo box
    /// </summary>
    /// <seealso cref="System.Windows.Controls.ComboBox" />
    [TemplatePartAttribute(Name = "PART_Box", Type = typeof(FrameworkElement))]
    public class UXComboBox : ComboBox
    {
        /// <summary>
        /// <see cref="ComboBoxTypeProperty"/>
        /// </summary>
        public static readonly DependencyProperty ComboBoxTypeProperty =
           DependencyProperty.Register("ComboBoxType", typeof(UXComboBoxType), typeof(UXComboBox), new FrameworkPropertyMetadata(UXComboBoxType.Default, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// <see cref="WatermarkProperty"/>
        /// </summary>
        public static readonly DependencyProperty WatermarkProperty =
           DependencyProperty.Register("Watermark", typeof(string), typeof(UXComboBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// <see cref="IsInvalidProperty"/>
        /// </summary>
        public static readonly DependencyProperty IsInvalidProperty =
            DependencyProperty.Register("IsInvalid", typeof(bool), typeof(UXComboBox), new PropertyMetadata(default(bool)));

        /// <summary>
        /// <see cref="ShowSelectedCheckProperty"/>
        /// </summary>
        public static readonly DependencyProperty ShowSelectedCheckProperty =
           DependencyProperty.Register("ShowSelectedCheck", typeof(bool), typeof(UXComboBox), new PropertyMetadata(true));

        /// <summary>
        /// <see cref="CanDropDownContentScrollProperty"/>
        /// </summary>
        public static readonly DependencyProperty CanDropDownContentScrollProperty =
            DependencyProperty.Register("CanDropDownContentScroll", typeof(bool), typeof(UXComboBox), new PropertyMetadata(true));

        /// <summary>
        /// Initializes static members of the <see cref="UXComboBox"/> class.
        /// </summary>
        static UXComboBox()
        {
            // Override the metadata to indicate the DefaultStyleKey of the ComboBox.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UXComboBox), new FrameworkPropertyMetadata(typeof(UXComboBox)));
        }

        /// <summary>
        /// Gets or sets the type of the combo box
        /// </summary>
        public UXComboBoxType ComboBoxType
        {
            // ComboBoxType and Watermark are registered with AffectsRender, so changing either one
            // forces a new render pass. Watermark defaults to an empty string.
            get { return (UXComboBoxType)this.GetValue(ComboBoxTypeProperty); }
            set { this.SetValue(ComboBoxTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the watermark
        /// </summary>
        public string Watermark
        {
            get { return (string)this.GetValue(WatermarkProperty); }
            set { this.SetValue(WatermarkProperty, value); }
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The popup is looked up by name in the applied template. Templates without PART_Popup
            // skip the offset adjustment.
            Popup popup = this.Template.FindName("PART_Popup", this) as Popup;
            if (popup != null)
            {
                // MenuDropAlignment is the system setting for which side menus open on. When it is
                // false, the template's horizontal offset is mirrored, so 8 becomes -8.
                if (!SystemParameters.MenuDropAlignment)
                {
                    popup.HorizontalOffset *= -1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [invalid input]
        /// </summary>
        public bool IsInvalid
        {
            // Defaults to false; this class does not react to it.
            get { return (bool)this.GetValue(IsInvalidProperty); }
            set { this.SetValue(IsInvalidProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show selected check]
        /// </summary>
        public bool ShowSelectedCheck
        {
            // Defaults to true, so the selected check shows unless turned off.
            get { return (bool)this.GetValue(ShowSelectedCheckProperty); }
            set { this.SetValue(ShowSelectedCheckProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can content scroll in the drop down content, when used with a grouping item container.
        /// If set to <c>true</c> allows content to scroll in drop down.
        /// </summary>
        public bool CanDropDownContentScroll
        {
            // Defaults to true; this applies to drop-downs that use a grouping item container.
            get { return (bool)this.GetValue(CanDropDownContentScrollProperty); }
            set { this.SetValue(CanDropDownContentScrollProperty, value); }
        }
    }
}
