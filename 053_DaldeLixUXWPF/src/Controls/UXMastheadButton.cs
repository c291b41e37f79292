namespace DaldeLix.UX.WPF.Controls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Specialized Button for use in UX Masthead.
    /// </summary>
    public class UXMastheadButton : ExtendedHitAreaButton
    {
        // Foreground of button when mouse cursor is hovering over this button.
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(Brush), typeof(UXMastheadButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        // Background of button when mouse cursor is hovering over this button.
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(Brush), typeof(UXMastheadButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        // Foreground of button when this button is in a pressed state.
        public static readonly DependencyProperty PressForegroundProperty = DependencyProperty.Register("PressForeground", typeof(Brush), typeof(UXMastheadButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        // Background of button when this button is in a pressed state.
        public static readonly DependencyProperty PressBackgroundProperty = DependencyProperty.Register("PressBackground", typeof(Brush), typeof(UXMastheadButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        // Foreground of button when this button is disabled.
        public static readonly DependencyProperty DisableForegroundProperty = DependencyProperty.Register("DisableForeground", typeof(Brush), typeof(UXMastheadButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        // Background of button when this button is disabled.
        public static readonly DependencyProperty DisableBackgroundProperty = DependencyProperty.Register("DisableBackground", typeof(Brush), typeof(UXMastheadButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        // Height of callout area where button takes focus.
        public static readonly DependencyProperty HitAreaHeightProperty = DependencyProperty.Register("HitAreaHeight", typeof(double), typeof(UXMastheadButton), new FrameworkPropertyMetadata(0d));

        // Width of callout area where button takes focus.
        public static readonly DependencyProperty HitAreaWidthProperty = DependencyProperty.Register("HitAreaWidth", typeof(double), typeof(UXMastheadButton), new FrameworkPropertyMetadata(0d));

        /// <summary>
        /// Geometry for icon image displayed on this button.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(Geometry), typeof(UXMastheadButton), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Height of icon image displayed on this button.
        /// </summary>
        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(double), typeof(UXMastheadButton), new FrameworkPropertyMetadata(0d));

        /// <summary>
        /// Width of icon image displayed on this button.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(double), typeof(UXMastheadButton), new FrameworkPropertyMetadata(0d));

        /// <summary>
        /// How icon image is stretched to fit its allotted area on button.
        /// </summary>
        public static readonly DependencyProperty IconStretchProperty = DependencyProperty.Register("IconStretch", typeof(Stretch), typeof(UXMastheadButton), new FrameworkPropertyMetadata(Stretch.Uniform));

        /// <summary>
        /// Whether button has text to display.
        /// </summary>
        public static readonly DependencyProperty HasTextProperty = DependencyProperty.Register("HasText", typeof(bool), typeof(UXMastheadButton), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Text to display next to icon on this button.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(UXMastheadButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure, new PropertyChangedCallback(TextChanged)));

        /// <summary>
        /// Maps this type to its own default style key so the control takes its template from the
        /// theme style keyed on UXMastheadButton rather than the base button's style.
        /// </summary>
        static UXMastheadButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(UXMastheadButton), new FrameworkPropertyMetadata(typeof(UXMastheadButton)));
        }

        /// <summary>
        /// The six state brushes default to null and are registered with AffectsRender, so changing
        /// one redraws the button without a new layout pass.
        /// </summary>
        public Brush HoverForeground
        {
            get { return (Brush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        public Brush HoverBackground
        {
            get { return (Brush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        public Brush PressForeground
        {
            get { return (Brush)GetValue(PressForegroundProperty); }
            set { SetValue(PressForegroundProperty, value); }
        }

        public Brush PressBackground
        {
            get { return (Brush)GetValue(PressBackgroundProperty); }
            set { SetValue(PressBackgroundProperty, value); }
        }

        public Brush DisableForeground
        {
            get { return (Brush)GetValue(DisableForegroundProperty); }
            set { SetValue(DisableForegroundProperty, value); }
        }

        public Brush DisableBackground
        {
            get { return (Brush)GetValue(DisableBackgroundProperty); }
            set { SetValue(DisableBackgroundProperty, value); }
        }

        /// <summary>
        /// LengthConverter lets XAML give lengths in units such as "1in" or "12pt". For example,
        /// "1in" becomes 96 device-independent pixels and "Auto" becomes NaN.
        /// </summary>
        [TypeConverter(typeof(LengthConverter))]
        public double HitAreaHeight
        {
            get { return (double)GetValue(HitAreaHeightProperty); }
            set { SetValue(HitAreaHeightProperty, value); }
        }

        [TypeConverter(typeof(LengthConverter))]
        public double HitAreaWidth
        {
            get { return (double)GetValue(HitAreaWidthProperty); }
            set { SetValue(HitAreaWidthProperty, value); }
        }

        /// <summary>
        /// Null by default, so a button shows no icon until a geometry is assigned.
        /// </summary>
        public Geometry Icon
        {
            get { return (Geometry)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        [TypeConverter(typeof(LengthConverter))]
        public double IconHeight
        {
            get { return (double)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }

        [TypeConverter(typeof(LengthConverter))]
        public double IconWidth
        {
            get { return (double)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }

        /// <summary>
        /// Defaults to Uniform, which keeps the icon's aspect ratio inside IconWidth by IconHeight.
        /// </summary>
        public Stretch IconStretch
        {
            get { return (Stretch)GetValue(IconStretchProperty); }
            set { SetValue(IconStretchProperty, value); }
        }

        /// <summary>
        /// Derived from Text only. The private setter keeps callers from setting it directly, so it
        /// stays in step with the text.
        /// </summary>
        public bool HasText
        {
            get { return (bool)GetValue(HasTextProperty); }
            private set { SetValue(HasTextProperty, value); }
        }

        /// <summary>
        /// Registered with AffectsMeasure as well as AffectsRender, because adding or removing text
        /// changes the button's size.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Keeps HasText in step with Text. Null and empty text both give false, and a single space
        /// gives true.
        /// </summary>
        private static void TextChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            // The callback is static and shared, so it checks that the changed object really is a
            // masthead button.
            UXMastheadButton control = instance as UXMastheadButton;

            if (control != null)
            {
                control.HasText = !string.IsNullOrEmpty(control.Text);
            }
        }
    }
}
