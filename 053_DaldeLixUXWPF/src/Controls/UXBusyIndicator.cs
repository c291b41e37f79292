using System.Windows;
using System.Windows.Controls;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents a UXBusyIndicator.
    /// </summary>
    public class UXBusyIndicator : Control
    {
        /// <summary>
        /// Dependency Property for IsActive.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
                DependencyProperty.Register("IsActive", typeof(bool), typeof(UXBusyIndicator), new PropertyMetadata(false, IsActive_Changed));

        /// <summary>
        /// Gets or sets a value indicating whether the busy indicator is active.
        /// </summary>
        public bool IsActive
        {
            get => (bool)GetValue(IsActiveProperty);
            set => SetValue(IsActiveProperty, value);
        }

        /// <summary>
        /// Runs for every IsActive change on any instance, including those set through bindings or
        /// styles.
        /// </summary>
        private static void IsActive_Changed(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            // The boxed new value is compared with the old one, so the visual state is
            // re-evaluated only when IsActive actually flips between true and false.
            if (((bool)args.NewValue).Equals(args.OldValue))
            {
                return;
            }

            // The callback is static and shared, so the sender is cast back to reach the instance
            // whose state must be updated.
            if (instance is UXBusyIndicator uXBusyIndicator)
            {
                uXBusyIndicator.EvalVisualState();
            }
        }

        /// <summary>
        /// Dependency Property for BusyIndicatorType.
        /// </summary>
        public static readonly DependencyProperty BusyIndicatorTypeProperty =
                DependencyProperty.Register("BusyIndicatorType", typeof(UXBusyIndicatorType), typeof(UXBusyIndicator), new FrameworkPropertyMetadata(UXBusyIndicatorType.Primary));

        /// <summary>
        /// Gets or sets the type of the busy indicator.
        /// </summary>
        public UXBusyIndicatorType BusyIndicatorType
        {
            get => (UXBusyIndicatorType)GetValue(BusyIndicatorTypeProperty);
            set => SetValue(BusyIndicatorTypeProperty, value);
        }

        /// <summary>
        /// Dependency Property for StrokeThickness.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
                DependencyProperty.Register("StrokeThickness", typeof(double), typeof(UXBusyIndicator), new FrameworkPropertyMetadata(3d));

        /// <summary>
        /// Gets or sets the thickness of the stroke.
        /// </summary>
        public double StrokeThickness
        {
            get => (double)GetValue(StrokeThicknessProperty);
            set => SetValue(StrokeThicknessProperty, value);
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // IsActive may be set before the template exists, and the Active and Inactive states
            // live in the template. Evaluating again here makes a freshly applied template match
            // the current value.
            EvalVisualState();
        }

        private void EvalVisualState()
        {
            if (IsActive)
            {
                // The state names must match the VisualStateGroups in the control template.
                // GoToState does nothing if a name is not found there. Transitions are used so the
                // template can animate between states.
                VisualStateManager.GoToState(this, "Active", true);
            }
            else
            {
                VisualStateManager.GoToState(this, "Inactive", true);
            }
        }
    }
}
