// System Namespaces
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DaldeLix.UX.WPF.Controls
{

    /// <summary>
    ///     A ToggleButton, which is shown as a graphical switch.
    /// </summary>
    public class UXToggleSwitch : ToggleButton
    {
        /// <summary>
        /// ctrlName - Used for UXToggleSwitch Name.
        /// </summary>
        private const string ctrlName = "UXToggleSwitch";

        /// <summary>
        /// ctrlType - Used for UXToggleSwitch Type.
        /// </summary>
        private static readonly System.Type ctrlType = typeof(UXToggleSwitch);

        /// <summary>
        /// Default ToggleSwitchHeight in device-independent pixels, used when no value is set.
        /// </summary>
        private const double _figmaToggleSwitchHeight = 16;

        /// <summary>
        /// Default ToggleSwitchWidth, twice the default height, so the track is 32 by 16.
        /// </summary>
        private const double _figmaToggleSwitchWidth = 32;

        /// <summary>
        ///     ContentPlacement Property placement of the graphical switch to the state text.
        /// </summary>
        public static readonly DependencyProperty
            ContentPlacementProperty = DependencyProperty.Register("ContentPlacement", typeof(ContentPlacement), ctrlType);

        /// <summary>
        /// ContentTextVisibility Property Visibility State of Context text
        /// </summary>
        public static readonly DependencyProperty ContentTextVisibilityProperty = DependencyProperty.Register(
            nameof(ContentTextVisibility), typeof(bool), typeof(UXToggleSwitch), new PropertyMetadata(true));

        /// <summary>
        /// Gets or sets the property to store the Height of the control.
        /// </summary>
        public static readonly DependencyProperty ToggleSwitchHeightProperty = DependencyProperty.Register(
           nameof(ToggleSwitchHeight),
           typeof(double),
           typeof(UXToggleSwitch),
           new FrameworkPropertyMetadata(_figmaToggleSwitchHeight));

        /// <summary>
        /// Gets or sets the property to store the Width of the control
        /// </summary>
        public static readonly DependencyProperty ToggleSwitchWidthProperty = DependencyProperty.Register(
           nameof(ToggleSwitchWidth),
           typeof(double),
           typeof(UXToggleSwitch),
           new FrameworkPropertyMetadata(_figmaToggleSwitchWidth));

        /// <summary>
        ///     Gets or sets the ContentPlacement property.
        ///     Placement of the graphical switch to the state text.
        /// </summary>
        [Bindable(true), Description("Gets or sets the placement of the graphical switch to the state text."), Category(ctrlName)]
        public ContentPlacement ContentPlacement
        {
            get { return (ContentPlacement)GetValue(ContentPlacementProperty); }
            set { SetValue(ContentPlacementProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ContentTextVisibility property
        /// </summary>
        [Bindable(true), Description("Gets or sets the Visibility State of Context text."), Category(ctrlName)]
        public bool ContentTextVisibility
        {
            get { return (bool)GetValue(ContentTextVisibilityProperty); }
            set { SetValue(ContentTextVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value of ToggleSwitchHeight. Default Height is 16.
        /// </summary>
        public double ToggleSwitchHeight
        {
            get
            {
                return (double)GetValue(ToggleSwitchHeightProperty);
            }

            set
            {
                SetValue(ToggleSwitchHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of ToggleSwitchWidth. Default Width is 32
        /// </summary>
        public double ToggleSwitchWidth
        {
            get
            {
                return (double)GetValue(ToggleSwitchWidthProperty);
            }

            set
            {
                SetValue(ToggleSwitchWidthProperty, value);
            }
        }

        /// <summary>
        /// Initializes static members of the <see cref="UXToggleSwitch"/> class.
        ///     Static constructor, which adds the <see cref="UXToggleSwitch" />
        ///     key in the <see cref="FrameworkElement.DefaultStyleKeyProperty" />.
        /// </summary>

        static UXToggleSwitch()
        {
            // Without this override WPF would apply the ToggleButton style; the theme must define
            // a style keyed by this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UXToggleSwitch), new FrameworkPropertyMetadata(typeof(UXToggleSwitch)));
        }

        /// <summary>
        ///     Initializes a new instance of UXToggleSwitch.
        /// </summary>
        public UXToggleSwitch()
        {
            // Subscribing on Loaded defers the focus handler until the control is in the tree.
            // Loaded can fire again after the control is removed and re-added, which adds the
            // handler once more.
            Loaded += UXToggleSwitch_Loaded;
        }

        private void UXToggleSwitch_Loaded(object sender, RoutedEventArgs e)
        {
            // No matching unsubscribe exists, so each Loaded adds another handler. Repeated
            // GoToState calls to the same state are harmless.
            this.GotKeyboardFocus += UXToggleSwitch_GotKeyboardFocus;
        }

        private void UXToggleSwitch_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Only focus that arrives while Tab or an arrow key is held counts as keyboard focus.
            // Mouse clicks and programmatic focus leave the visual state unchanged.
            if (Keyboard.PrimaryDevice.IsKeyDown(Key.Tab)
                || Keyboard.PrimaryDevice.IsKeyDown(Key.Up)
                || Keyboard.PrimaryDevice.IsKeyDown(Key.Down)
                || Keyboard.PrimaryDevice.IsKeyDown(Key.Left)
                || Keyboard.PrimaryDevice.IsKeyDown(Key.Right))
            {
                // Transitions are off so the focus cue appears at once. The template must define a
                // visual state with this exact name, or the call returns false and nothing
                // changes.
                VisualStateManager.GoToState(this, "KeyBoardFocused", useTransitions: false);
            }
        }
    }
}
