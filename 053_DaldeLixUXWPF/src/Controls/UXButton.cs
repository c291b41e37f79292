using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;

namespace DaldeLix.UX.WPF.Controls;
/// <summary>
/// Represents a UXButton.
/// </summary>
public class UXButton : Button
{
    /// <summary>
    /// The Icon Property.
    /// </summary>
    public static readonly DependencyProperty IconProperty =
        DependencyProperty.Register("Icon", typeof(Geometry), typeof(UXButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange, new PropertyChangedCallback(IconChanged)));

    /// <summary>
    /// Dependency Property for HasIcon.
    /// </summary>
    public static readonly DependencyProperty HasIconProperty =
            DependencyProperty.Register("HasIcon", typeof(bool), typeof(UXButton), new FrameworkPropertyMetadata(false));

    /// <summary>
    /// Dependency Property for IconPosition.
    /// </summary>
    public static readonly DependencyProperty IconPositionProperty =
            DependencyProperty.Register("IconPosition", typeof(IconPositionType), typeof(UXButton), new FrameworkPropertyMetadata(IconPositionType.IconLeft, FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>
    /// Dependency Property for IconAnimation.
    /// </summary>
    public static readonly DependencyProperty IconAnimationProperty =
        DependencyProperty.Register("IconAnimation", typeof(IconAnimationType), typeof(UXButton), new PropertyMetadata(IconAnimationType.None));

    /// <summary>
    /// Dependency Property for Corner Radius.
    /// </summary>
    public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(UXButton), new PropertyMetadata(new CornerRadius(2)));

    /// <summary>
    /// Dependency Property for ButtonType.
    /// </summary>
    public static readonly DependencyProperty ButtonTypeProperty =
            DependencyProperty.Register("ButtonType", typeof(UXButtonType), typeof(UXButton), new FrameworkPropertyMetadata(UXButtonType.Primary));

    /// <summary>
    /// Dependency Property for ButtonSize.
    /// </summary>
    public static readonly DependencyProperty ButtonSizeProperty =
            DependencyProperty.Register("ButtonSize", typeof(UXButtonSize), typeof(UXButton), new PropertyMetadata(UXButtonSize.Medium));

    /// <summary>
    /// Dependency Property for ButtonLayout.
    /// </summary>
    public static readonly DependencyProperty ButtonLayoutProperty =
            DependencyProperty.Register("ButtonLayout", typeof(UXButtonLayout), typeof(UXButton), new PropertyMetadata(UXButtonLayout.Flex));

    /// <summary>
    /// Dependency Property for ButtonSemanticColorType.
    /// </summary>
    public static readonly DependencyProperty ButtonSemanticColorTypeProperty =
            DependencyProperty.Register("ButtonSemanticColorType", typeof(UXButtonSemanticColorType), typeof(UXButton), new FrameworkPropertyMetadata(UXButtonSemanticColorType.Default));

    /// <summary>
    /// Dependency Property for HorizontalIconAlignment.
    /// </summary>
    public static readonly DependencyProperty HorizontalIconAlignmentProperty =
            DependencyProperty.Register("HorizontalIconAlignment", typeof(HorizontalAlignment), typeof(UXButton), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch, FrameworkPropertyMetadataOptions.AffectsArrange));

    /// <summary>
    /// Dependency Property for VerticalIconAlignment.
    /// </summary>
    public static readonly DependencyProperty VerticalIconAlignmentProperty =
            DependencyProperty.Register("VerticalIconAlignment", typeof(VerticalAlignment), typeof(UXButton), new FrameworkPropertyMetadata(VerticalAlignment.Stretch, FrameworkPropertyMetadataOptions.AffectsArrange));

    static UXButton()
    {
        // Points the default style lookup at UXButton so the theme style keyed by this type is
        // used instead of the plain Button style.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(UXButton), new FrameworkPropertyMetadata(typeof(UXButton)));
    }

    /// <summary>
    /// Constructor for UXButton.
    /// </summary>
    public UXButton()
    {
        // Focus handling is deferred to Loaded rather than wired up in the constructor.
        Loaded += UXButton_Loaded;
    }

    private void UXButton_Loaded(object sender, RoutedEventArgs e)
    {
        // The handler is attached only once the button has loaded. Keyboard focus that arrives
        // before the first Loaded event does not switch the visual state.
        GotKeyboardFocus += UXButton_GotKeyboardFocus;
    }

    private void UXButton_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
        // The keyboard-focused look is shown only when one of Tab or the arrow keys is held while
        // focus arrives. Focus gained by mouse click or in code leaves the visual state unchanged
        // here.
        if (Keyboard.PrimaryDevice.IsKeyDown(Key.Tab) ||
            Keyboard.PrimaryDevice.IsKeyDown(Key.Right) ||
            Keyboard.PrimaryDevice.IsKeyDown(Key.Left) ||
            Keyboard.PrimaryDevice.IsKeyDown(Key.Down) ||
            Keyboard.PrimaryDevice.IsKeyDown(Key.Up))
        {
            // The state name must match the template exactly, including the capital B in
            // "KeyBoardFocused". No transition is used, so the highlight appears at once.
            VisualStateManager.GoToState(this, "KeyBoardFocused", false);
        }
    }

    /// <summary>
    /// This property represents Path Data object which is a representation of Geometry.
    /// Its set to NULL by default.
    /// </summary>
    public Geometry Icon
    {
        // Icon defaults to null, so HasIcon stays false until a geometry is assigned.
        get => (Geometry)GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    /// <summary>
    /// Icon is registered with Inherits, so this also runs when a value arrives from an ancestor,
    /// not only when it is set on this button directly.
    /// </summary>
    private static void IconChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
    {
        if (instance is UXButton button)
        {
            // HasIcon is kept in step with Icon so templates can trigger on a bool rather than a
            // null check. Setting Icon to null turns it back to false.
            button.HasIcon = button.Icon != null;
        }
    }

    /// <summary>
    /// This property represents whether the icon is set or not. 
    /// True is returned if the Icon is set.
    /// Otherwise false is returned.
    /// </summary>
    public bool HasIcon
    {
        get => (bool)GetValue(HasIconProperty);
        // The setter is private so HasIcon cannot drift from Icon. Outside code can only change it
        // by setting Icon.
        private set => SetValue(HasIconProperty, value);
    }

    /// <summary>
    /// This will set the Icon Position in the header. By default this is set to IconLeft.
    /// </summary>
    public IconPositionType IconPosition
    {
        get => (IconPositionType)GetValue(IconPositionProperty);
        // IconPosition is inheritable, so a value set on an ancestor reaches nested buttons unless
        // it is set locally.
        set => SetValue(IconPositionProperty, value);
    }

    /// <summary>
    /// This property sets the IconAnimation to the button. By default this is set to None.
    /// </summary>
    public IconAnimationType IconAnimation
    {
        get => (IconAnimationType)GetValue(IconAnimationProperty);
        set => SetValue(IconAnimationProperty, value);
    }

    /// <summary>
    /// Gets or sets the corner radius.
    /// </summary>
    public CornerRadius CornerRadius
    {
        get => (CornerRadius)GetValue(CornerRadiusProperty);
        // The default is a uniform radius of 2 on all four corners.
        set => SetValue(CornerRadiusProperty, value);
    }

    /// <summary>
    /// This property sets the type of Button. Different types can be Primary, Secondary, Tertiary and Accent. By default this is set to Primary.
    /// </summary>
    public UXButtonType ButtonType
    {
        get => (UXButtonType)GetValue(ButtonTypeProperty);
        set => SetValue(ButtonTypeProperty, value);
    }

    /// <summary>
    /// This property sets the size of the Button. The size can be Short, Medium or Large. By default this is set to Medium.
    /// </summary>
    public UXButtonSize ButtonSize
    {
        get => (UXButtonSize)GetValue(ButtonSizeProperty);
        set => SetValue(ButtonSizeProperty, value);
    }

    /// <summary>
    /// This property sets the layout of the Button. The layout can be FixedTiny, FixedSmall, FixedMedium, FixedLarge and Flex. By default this is set to Flex.
    /// </summary>
    public UXButtonLayout ButtonLayout
    {
        get => (UXButtonLayout)GetValue(ButtonLayoutProperty);
        set => SetValue(ButtonLayoutProperty, value);
    }

    /// <summary>
    /// This property sets the semantic color of the Button. This semantic color allow you to sets the button to a pre-defined coloring that communicated a specific intent rather than just in case a specific brand color. 
    /// By default this is set to Default.
    /// </summary>
    public UXButtonSemanticColorType ButtonSemanticColorType
    {
        get => (UXButtonSemanticColorType)GetValue(ButtonSemanticColorTypeProperty);
        set => SetValue(ButtonSemanticColorTypeProperty, value);
    }

    /// <summary>
    /// This property will set the HorizontalIconAlignment. By default this is set to Stretch.
    /// </summary>
    public HorizontalAlignment HorizontalIconAlignment
    {
        get => (HorizontalAlignment)GetValue(HorizontalIconAlignmentProperty);
        // Changing this alignment only invalidates arrange, not measure, so the icon is placed
        // again without the button being re-measured.
        set => SetValue(HorizontalIconAlignmentProperty, value);
    }

    /// <summary>
    /// This property will set the  VerticalIconAlignment. By default this is set to Stretch.
    /// </summary>
    public VerticalAlignment VerticalIconAlignment
    {
        get => (VerticalAlignment)GetValue(VerticalIconAlignmentProperty);
        set => SetValue(VerticalIconAlignmentProperty, value);
    }
}
