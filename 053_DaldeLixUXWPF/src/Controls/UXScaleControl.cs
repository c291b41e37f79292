/*
 * Extends RadioButton with ScaleControlType and ScaleControlSize properties and a default style
 * keyed to its own type. Once loaded, it listens for keyboard focus and enters the
 * "KeyBoardFocused" visual state when focus arrives while Tab or an arrow key is held. Dispose
 * detaches both handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DaldeLix.UX.WPF.Controls
{
    public class UXScaleControl : RadioButton, IDisposable
    {
        /// <summary>
        /// Overriding the default style key makes WPF look up the theme style keyed by
        /// UXScaleControl rather than the RadioButton one. The property fields are assigned here,
        /// so they are set before any instance exists.
        /// </summary>
        static UXScaleControl()
        {
            ScaleControlTypeProperty = DependencyProperty.Register("ScaleControlType", typeof(UXScaleControlType), typeof(UXScaleControl),
                new FrameworkPropertyMetadata(UXScaleControlType.Standard));
            ScaleControlSizeProperty = DependencyProperty.Register("ScaleControlSize", typeof(UXScaleControlSize), typeof(UXScaleControl),
                new FrameworkPropertyMetadata(UXScaleControlSize.Large));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(UXScaleControl), new FrameworkPropertyMetadata(typeof(UXScaleControl)));
        }

        public static readonly DependencyProperty ScaleControlTypeProperty;
        public static readonly DependencyProperty ScaleControlSizeProperty;

        public UXScaleControlType ScaleControlType
        {
            get { return (UXScaleControlType)GetValue(ScaleControlTypeProperty); }
            set { SetValue(ScaleControlTypeProperty, value); }
        }

        public UXScaleControlSize ScaleControlSize
        {
            get { return (UXScaleControlSize)GetValue(ScaleControlSizeProperty); }
            set { SetValue(ScaleControlSizeProperty, value); }
        }

        public UXScaleControl()
        {
            Loaded += UXScaleControl_Loaded;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The focus handler is attached only after the control has loaded, not in the constructor.
        /// </summary>
        private void UXScaleControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.GotKeyboardFocus += UXScaleControl_GotKeyboardFocus;
        }

        private void UXScaleControl_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Checking which keys are held at the moment of focus tells keyboard navigation apart
            // from focus given by a click with none of these keys down, which leaves the visual
            // state untouched.
            if(Keyboard.PrimaryDevice.IsKeyDown(Key.Tab) || 
                Keyboard.PrimaryDevice.IsKeyDown(Key.Up) ||
                Keyboard.PrimaryDevice.IsKeyDown(Key.Down) ||
                Keyboard.PrimaryDevice.IsKeyDown(Key.Left) ||
                Keyboard.PrimaryDevice.IsKeyDown(Key.Right))
            {
                // False enters the state without transition animations; if the template defines no
                // such state, GoToState returns false and nothing changes.
                VisualStateManager.GoToState(this, "KeyBoardFocused", false);
            }
        }

        /// <summary>
        /// Only the disposing path detaches handlers; removing one that was never attached has no
        /// effect.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Loaded -= UXScaleControl_Loaded;
                GotKeyboardFocus -= UXScaleControl_GotKeyboardFocus;
            }
        }
    }
}
