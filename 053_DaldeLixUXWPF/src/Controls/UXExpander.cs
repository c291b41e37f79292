/*
 * Extends the WPF Expander with dependency properties that describe its header: alignment,
 * visibility of the expand button, separate icon geometries for the expanded and collapsed states,
 * icon size, colors for the normal, hover and disabled states, an extra header content slot and a
 * type choice. The class has no behaviour of its own. The static constructor makes WPF look up a
 * default style keyed by this type, so a style of that key can read these values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DaldeLix.UX.WPF.Controls
{
    public class UXExpander : Expander
    {
        /// <summary>
        /// Each default brush is a single static instance, so every UXExpander that keeps a default
        /// color shares the same brush object. Changing the color of one control alone needs a new
        /// brush assigned to that control.
        /// </summary>
        private static readonly SolidColorBrush DefaultHeaderIconColor = new SolidColorBrush(Colors.LightBlue);
        /// <summary>
        /// The icon size defaults are in device-independent units, 16 by 16, and become the
        /// defaults of HeaderIconWidth and HeaderIconHeight below.
        /// </summary>
        private static readonly double DefaultHeaderIconWidth = 16;
        private static readonly double DefaultHeaderIconHeight = 16;
        private static readonly SolidColorBrush DefaultOnHoverColor = new SolidColorBrush(Colors.LightBlue);
        private static readonly SolidColorBrush DefaultDisableColor = new SolidColorBrush(Colors.Gray);

        /// <summary>
        /// The three layout-related properties are registered with AffectsArrange, so changing one
        /// makes WPF re-run the arrange pass for the control. The other properties request no
        /// layout pass.
        /// </summary>
        public static readonly DependencyProperty HorizontalHeaderAlignmentProperty = DependencyProperty.Register("HorizontalHeaderAlignment", typeof(HorizontalAlignment), typeof(UXExpander), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch, FrameworkPropertyMetadataOptions.AffectsArrange));
        public static readonly DependencyProperty VerticalHeaderAlignmentProperty = DependencyProperty.Register("VerticalHeaderAlignment", typeof(VerticalAlignment), typeof(UXExpander), new FrameworkPropertyMetadata(VerticalAlignment.Stretch, FrameworkPropertyMetadataOptions.AffectsArrange));
        public static readonly DependencyProperty ExpandButtonVisibilityProperty = DependencyProperty.Register("ExpandButtonVisibility", typeof(Visibility), typeof(UXExpander), new FrameworkPropertyMetadata(Visibility.Visible, FrameworkPropertyMetadataOptions.AffectsArrange));
        /// <summary>
        /// Both icon geometries default to null, which means no icon unless one is supplied;
        /// nothing in this class chooses between them by IsExpanded.
        /// </summary>
        public static readonly DependencyProperty HeaderIconExpandedProperty = DependencyProperty.Register("HeaderIconExpanded", typeof(Geometry), typeof(UXExpander), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty HeaderIconCollapsedProperty = DependencyProperty.Register("HeaderIconCollapsed", typeof(Geometry), typeof(UXExpander), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty HeaderIconColorProperty = DependencyProperty.Register("HeaderIconColor", typeof(SolidColorBrush), typeof(UXExpander), new PropertyMetadata(DefaultHeaderIconColor));
        public static readonly DependencyProperty HeaderDisableColorProperty = DependencyProperty.Register("HeaderDisableColor", typeof(SolidColorBrush), typeof(UXExpander), new PropertyMetadata(DefaultDisableColor));
        public static readonly DependencyProperty HeaderHoverColorProperty = DependencyProperty.Register("HeaderHoverColor", typeof(SolidColorBrush), typeof(UXExpander), new PropertyMetadata(DefaultOnHoverColor));
        public static readonly DependencyProperty HeaderIconWidthProperty = DependencyProperty.Register("HeaderIconWidth", typeof(double), typeof(UXExpander), new PropertyMetadata(DefaultHeaderIconWidth));
        public static readonly DependencyProperty HeaderIconHeightProperty = DependencyProperty.Register("HeaderIconHeight", typeof(double), typeof(UXExpander), new PropertyMetadata(DefaultHeaderIconHeight));
        /// <summary>
        /// Registered without metadata, so its default is null; the companion
        /// CustomHeaderContentVisibility defaults to Collapsed.
        /// </summary>
        public static readonly DependencyProperty CustomHeaderContentProperty = DependencyProperty.Register("CustomHeaderContent", typeof(object), typeof(UXExpander));
        public static readonly DependencyProperty CustomHeaderContentVisibilityProperty = DependencyProperty.Register("CustomHeaderContentVisibility", typeof(Visibility), typeof(UXExpander), new PropertyMetadata(Visibility.Collapsed));
        /// <summary>
        /// nameof keeps the registered name in step with the CLR property; the default value is
        /// UXExpanderType.Primary.
        /// </summary>
        public static readonly DependencyProperty ExpanderTypeProperty =
            DependencyProperty.Register(nameof(ExpanderType),
                                        typeof(UXExpanderType),
                                        typeof(UXExpander),
                                        new FrameworkPropertyMetadata(UXExpanderType.Primary));

        static UXExpander()
        {
            // Overriding DefaultStyleKey makes WPF use the style keyed by typeof(UXExpander)
            // instead of the base Expander style. Without it the control would take the plain
            // Expander look and none of the extra properties would be read.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UXExpander), new FrameworkPropertyMetadata(typeof(UXExpander)));
        }

        /// <summary>
        /// Each wrapper below only forwards to GetValue and SetValue. Bindings, styles and XAML set
        /// the dependency property directly, so logic added to these setters would not run for
        /// them.
        /// </summary>
        public HorizontalAlignment HorizontalHeaderAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalHeaderAlignmentProperty); }
            set { SetValue(HorizontalHeaderAlignmentProperty, value); }
        }

        public VerticalAlignment VerticalHeaderAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalHeaderAlignmentProperty); }
            set { SetValue(VerticalHeaderAlignmentProperty, value); }
        }

        public Visibility ExpandButtonVisibility
        {
            get { return (Visibility)GetValue(ExpandButtonVisibilityProperty); }
            set { SetValue(ExpandButtonVisibilityProperty, value); }
        }

        public Geometry HeaderIconExpanded
        {
            get { return (Geometry)GetValue(HeaderIconExpandedProperty); }
            set { SetValue(HeaderIconExpandedProperty, value); }
        }

        public Geometry HeaderIconCollapsed
        {
            get { return (Geometry)GetValue(HeaderIconCollapsedProperty); }
            set { SetValue(HeaderIconCollapsedProperty, value); }
        }

        /// <summary>
        /// Typed as SolidColorBrush, so gradient or image brushes cannot be given as the icon,
        /// hover or disabled color.
        /// </summary>
        public SolidColorBrush HeaderIconColor
        {
            get { return (SolidColorBrush)GetValue(HeaderIconColorProperty); }
            set { SetValue(HeaderIconColorProperty, value); }
        }

        public SolidColorBrush HeaderDisableColor
        {
            get { return (SolidColorBrush)GetValue(HeaderDisableColorProperty); }
            set { SetValue(HeaderDisableColorProperty, value); }
        }

        public SolidColorBrush HeaderHoverColor
        {
            get { return (SolidColorBrush)GetValue(HeaderHoverColorProperty); }
            set { SetValue(HeaderHoverColorProperty, value); }
        }

        public double HeaderIconWidth
        {
            get { return (double)GetValue(HeaderIconWidthProperty); }
            set { SetValue(HeaderIconWidthProperty, value); }
        }

        public double HeaderIconHeight
        {
            get { return (double)GetValue(HeaderIconHeightProperty); }
            set { SetValue(HeaderIconHeightProperty, value); }
        }

        public object CustomHeaderContent
        {
            get { return GetValue(CustomHeaderContentProperty); }
            set { SetValue(CustomHeaderContentProperty, value); }
        }

        public Visibility CustomHeaderContentVisibility
        {
            get { return (Visibility)GetValue(CustomHeaderContentVisibilityProperty); }
            set { SetValue(CustomHeaderContentVisibilityProperty, value); }
        }
        
        public UXExpanderType ExpanderType
        {
            get { return (UXExpanderType)GetValue(ExpanderTypeProperty); }
            set { SetValue(ExpanderTypeProperty, value); }
        }
    }
}
