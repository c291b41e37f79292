/*
 * Extends RadioButton with RadioButtonType and RadioButtonSize properties (defaults Standard and
 * Large) and a default style keyed to its own type. After loading, it shows the "KeyBoardFocused"
 * visual state when keyboard focus arrives while Tab or an arrow key is held. Dispose removes both
 * handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DaldeLix.UX.WPF.Controls
{
    public class UXRadioButton : RadioButton, IDisposable
    {
        /// <summary>
        /// Assigns the two readonly property fields before any instance exists. It also redirects
        /// the default style key, so the theme style keyed by UXRadioButton is used instead of the
        /// RadioButton style.
        /// </summary>
        static UXRadioButton()
        {
            RadioButtonTypeProperty = DependencyProperty.Register("RadioButtonType", typeof(UXRadioButtonType), typeof(UXRadioButton),
                new FrameworkPropertyMetadata(UXRadioButtonType.Standard));
            RadioButtonSizeProperty = DependencyProperty.Register("RadioButtonSize", typeof(UXRadioButtonSize), typeof(UXRadioButton),
                new FrameworkPropertyMetadata(UXRadioButtonSize.Large));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(UXRadioButton), new FrameworkPropertyMetadata(typeof(UXRadioButton)));
        }

        public static readonly DependencyProperty RadioButtonTypeProperty;
        public static readonly DependencyProperty RadioButtonSizeProperty;

        public UXRadioButtonType RadioButtonType
        {
            get { return (UXRadioButtonType)GetValue(RadioButtonTypeProperty); }
            set { SetValue(RadioButtonTypeProperty, value); }
        }

        public UXRadioButtonSize RadioButtonSize
        {
            get { return (UXRadioButtonSize)GetValue(RadioButtonSizeProperty); }
            set { SetValue(RadioButtonSizeProperty, value); }
        }

        public UXRadioButton()
        {
            Loaded += UXRadioButton_Loaded;
        }
        /// <summary>
        /// Detaches both handlers only when called with true; removing a handler that was never
        /// added has no effect.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Loaded -= UXRadioButton_Loaded;
                GotKeyboardFocus -= UXRadioButton_GotKeyboardFocus;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Focus handling starts only once Loaded has fired, so focus received earlier is not
        /// tracked.
        /// </summary>
        private void UXRadioButton_Loaded(object sender, RoutedEventArgs e)
        {
            this.GotKeyboardFocus += UXRadioButton_GotKeyboardFocus;
        }

        private void UXRadioButton_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // A held Tab or arrow key marks the focus as coming from keyboard navigation; mouse or
            // programmatic focus without these keys skips the state change.
            if(Keyboard.PrimaryDevice.IsKeyDown(Key.Tab) ||
                Keyboard.PrimaryDevice.IsKeyDown(Key.Up) ||
                Keyboard.PrimaryDevice.IsKeyDown(Key.Down) ||
                Keyboard.PrimaryDevice.IsKeyDown(Key.Left) ||
                Keyboard.PrimaryDevice.IsKeyDown(Key.Right))
            {
                // Enters the state with no transition animations; the template must define
                // "KeyBoardFocused" for this to have any visible effect.
                VisualStateManager.GoToState(this, "KeyBoardFocused", false);
            }
        }
    }
}
