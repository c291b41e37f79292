/*
 * A Slider that shows two thumbs on a Canvas and treats SelectionStart and SelectionEnd as a
 * range. OnApplyTemplate fetches the named template parts. ArrangeOverride places the thumbs using
 * the final size and attaches drag handlers for the current Orientation. Drag and arrow-key
 * handlers turn pixels or key presses into values, snapping drags to TickFrequency and holding the
 * ends at least Deadband apart. A property callback on both selection values moves the thumbs and
 * resizes the selection element on every change, and the tooltips default to bindings on those
 * values once initialization ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Double Range Slider
    /// </summary>
    public class UXDoubleSlider : Slider
    {
        /// <summary>
        /// Template parts, filled by OnApplyTemplate. They stay null until the template is applied,
        /// which is why the positioning code checks the thumbs first.
        /// </summary>
        private Thumb thumbStart;
        private Thumb thumbEnd;
        private Track track;
        private FrameworkElement selectionRangeElement;
        /// <summary>
        /// Shared callback registered for both SelectionStart and SelectionEnd in the static
        /// constructor.
        /// </summary>
        private static PropertyChangedCallback callback;

        /// <summary>
        /// Deadband Dependency Property.
        /// </summary>
        public static readonly DependencyProperty DeadbandProperty =
            DependencyProperty.Register("Deadband", typeof(int), typeof(UXDoubleSlider), new PropertyMetadata(1));

        /// <summary>
        /// StartThumbToolTip Dependency Property.
        /// </summary>
        public static readonly DependencyProperty StartThumbToolTipProperty =
            DependencyProperty.Register("StartThumbToolTip", typeof(object), typeof(UXDoubleSlider), new PropertyMetadata(null));

        /// <summary>
        /// EndThumbToolTip Dependency Property.
        /// </summary>
        public static readonly DependencyProperty EndThumbToolTipProperty =
            DependencyProperty.Register("EndThumbToolTip", typeof(object), typeof(UXDoubleSlider), new PropertyMetadata(null));

        /// <summary>
        /// UXDoubleSlider Constructor.
        /// </summary>
        public UXDoubleSlider()
            : base()
        {
            // Initialized is raised after markup-set properties are applied, so the setup in the
            // handler sees any tooltips or flags the caller supplied.
            this.Initialized += UXDoubleSlider_Initialized;
        }

        /// <summary>
        /// Class initialization.
        /// </summary>
        static UXDoubleSlider()
        {
            // overriding metadata
            callback = new PropertyChangedCallback(SetProperty);
            // Overriding metadata for this type routes every change of either selection value
            // through SetProperty, keeping thumbs and highlight in step with bound or code-set
            // values.
            UXDoubleSlider.SelectionEndProperty.OverrideMetadata(typeof(UXDoubleSlider), new FrameworkPropertyMetadata(callback));
            UXDoubleSlider.SelectionStartProperty.OverrideMetadata(typeof(UXDoubleSlider), new FrameworkPropertyMetadata(callback));
        }

        /// <summary>
        /// Deadband of the slider.
        /// </summary>
        public int Deadband
        {
            // Minimum gap in value units that the keyboard and drag handlers keep between
            // SelectionStart and SelectionEnd. Defaults to 1.
            get
            {
                return (int)GetValue(DeadbandProperty);
            }
            set
            {
                SetValue(DeadbandProperty, value);
            }
        }

        /// <summary>
        /// Tooltip of the start thumb
        /// </summary>
        public object StartThumbToolTip
        {
            // Null by default. If still null after initialization, it is bound to this control's
            // SelectionStart so it shows the current value.
            get
            {
                return GetValue(StartThumbToolTipProperty);
            }
            set
            {
                SetValue(StartThumbToolTipProperty, value);
            }
        }

        /// <summary>
        /// Tooltip of the end thumb
        /// </summary>
        public object EndThumbToolTip
        {
            // Null by default. If still null after initialization, it is bound to this control's
            // SelectionEnd.
            get
            {
                return GetValue(EndThumbToolTipProperty);
            }
            set
            {
                SetValue(EndThumbToolTipProperty, value);
            }
        }

        private void UXDoubleSlider_Initialized(object sender, System.EventArgs e)
        {
            // Turns off the base Slider's automatic value tooltip, which follows its single Value
            // rather than the two range ends.
            AutoToolTipPlacement = AutoToolTipPlacement.None;

            // Forced on because the positioning and range methods return early while the selection
            // range is disabled.
            if (!IsSelectionRangeEnabled)
            {
                IsSelectionRangeEnabled = true;
            }

            if (StartThumbToolTip == null)
            {
                // Self-relative binding to the control's own SelectionStart. It is set only when
                // no tooltip was supplied, so a caller's value wins.
                Binding startBinding = new Binding("SelectionStart");
                startBinding.RelativeSource = new RelativeSource(RelativeSourceMode.Self);
                startBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                BindingOperations.SetBinding(this, StartThumbToolTipProperty, startBinding);
            }

            if (EndThumbToolTip == null)
            {
                Binding endBinding = new Binding("SelectionEnd");
                endBinding.RelativeSource = new RelativeSource(RelativeSourceMode.Self);
                endBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                BindingOperations.SetBinding(this, EndThumbToolTipProperty, endBinding);
            }
        }

        private static void SetProperty(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            // Always reached from a selection change. It uses the current ActualWidth or
            // ActualHeight because no size is passed.
            UXDoubleSlider slider = (d as UXDoubleSlider);

            if (slider.Orientation == Orientation.Vertical)
            {
                slider.SetPositionVertical();
                slider.UpdateSelectionRangeVertical();
            }
            else
            {
                slider.SetPositionHorizontal();
                slider.UpdateSelectionRangeHorizontal();
            }
        }

        /// <summary>
        /// Update the slider elements when Slider Control has not yet been rendered
        /// </summary>
        /// <param name="finalSize">The final rendered size</param>
        /// <returns>The size that this element arranges its child element.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The thumbs are null until the template is applied, so nothing is placed before then.
            if (thumbStart != null && thumbEnd != null)
            {
                if (Orientation == Orientation.Vertical)
                {
                    // Passes the arrange size instead of ActualHeight, which is not yet updated
                    // during the first arrange pass.
                    SetPositionVertical(finalSize.Height);
                    UpdateSelectionRangeVertical();
                    // Removing before adding keeps repeated arrange passes from stacking duplicate
                    // handlers. Removing a handler that was never added does nothing.
                    thumbStart.DragDelta -= thumbStartVertical_DragDelta;
                    thumbEnd.DragDelta -= thumbEndVertical_DragDelta;
                    thumbStart.DragDelta += thumbStartVertical_DragDelta;
                    thumbEnd.DragDelta += thumbEndVertical_DragDelta;
                }
                else
                {
                    SetPositionHorizontal(finalSize.Width);
                    UpdateSelectionRangeHorizontal();
                    thumbStart.DragDelta -= thumbStartHorizontal_DragDelta;
                    thumbEnd.DragDelta -= thumbEndHorizontal_DragDelta;
                    thumbStart.DragDelta += thumbStartHorizontal_DragDelta;
                    thumbEnd.DragDelta += thumbEndHorizontal_DragDelta;
                }
            }

            return base.ArrangeOverride(finalSize);
        }

        #region Keyboard Overrides

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application
        /// code or internal processes (such as a rebuilding layout pass) call
        /// <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />.
        /// In simplest terms, this means the method is called just before a UI element
        /// displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The part names must match the control template. A missing part yields null through
            // the as-casts.
            thumbStart = GetTemplateChild("PART_START_RANGE") as Thumb;
            thumbEnd = GetTemplateChild("PART_END_RANGE") as Thumb;
            track = GetTemplateChild("PART_Track") as Track;

            thumbStart.PreviewKeyDown += Thumb_PreviewKeyDown;
            thumbEnd.PreviewKeyDown += Thumb_PreviewKeyDown;

            selectionRangeElement = GetTemplateChild("PART_SelectionRange") as FrameworkElement;
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Each arrow key moves only the thumb that has focus by one TickFrequency: Left/Up lower
        /// the value, Right/Down raise it.
        /// </summary>
        private void Thumb_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Left:
                case Key.Up:
                    if (thumbStart == sender)
                    {
                        SelectionStart -= TickFrequency;
                    }
                    else if (thumbEnd == sender)
                    {
                        SelectionEnd -= TickFrequency;
                    }
                    // Lowering the end thumb pushes the start back. With start 20, end 22,
                    // Deadband 5 and tick 1, Left on the end gives end 21, then start 16 and end
                    // 21.
                    if (SelectionEnd - SelectionStart < Deadband)
                    {
                        SelectionStart = SelectionEnd - Deadband;
                        SelectionEnd = SelectionStart + Deadband;
                    }
                    // Marking the preview event handled stops the base Slider from also moving its
                    // own Value for the same key.
                    e.Handled = true;
                    break;
                case Key.Right:
                case Key.Down:
                    if (thumbStart == sender)
                    {
                        SelectionStart += TickFrequency;
                    }
                    else if (thumbEnd == sender)
                    {
                        SelectionEnd += TickFrequency;
                    }
                    // Raising the start thumb pushes the end ahead. With start 20, end 22,
                    // Deadband 5 and tick 1, Right on the start gives start 21 and end 26.
                    if (SelectionEnd - SelectionStart < Deadband)
                    {
                        SelectionEnd = SelectionStart + Deadband;
                        SelectionStart = SelectionEnd - Deadband;
                    }
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Horizontal Overrides

        /// <summary>
        /// Maps a value to a pixel position as (value − Minimum) × width / (Maximum − Minimum),
        /// then subtracts 8 to centre a 16px thumb. With range 0–100, width 200 and start 25, left
        /// is 50, so Canvas.Left is 42.
        /// </summary>
        private void SetPositionHorizontal(double? width = null) 
        {
            if (!IsSelectionRangeEnabled || thumbStart == null || thumbEnd == null)
            {
                return;
            }

            int halfWidth = 8; /*width of the thumb 16px*/
            double left = (SelectionStart - Minimum) * (width ?? ActualWidth) / (Maximum - Minimum);
            Canvas.SetLeft(thumbStart, left - halfWidth);
            left = (SelectionEnd - Minimum) * (width ?? ActualWidth) / (Maximum - Minimum);
            Canvas.SetLeft(thumbEnd, left - halfWidth);
        }

        private void UpdateSelectionRangeHorizontal()
        {
            // A zero thumb size makes the offset term below zero, so the highlight runs from start
            // to end value with no padding.
            Size thumbSize = new Size(0, 0);
            // Stops when the range is inverted, which would otherwise produce a negative Width.
            if (SelectionStart > SelectionEnd || !IsSelectionRangeEnabled)
            {
                return;
            }
            double trackRange = Maximum - Minimum;
            if (selectionRangeElement == null)
            {
                return;
            }
            double thumbScale;

            Size trackSize = track.RenderSize;
            // Pixels per value unit. A 200px track over range 0–100 gives 2, so start 25 and end
            // 60 yield width 70 at left 50.
            thumbScale = Math.Max(0, (trackSize.Width - thumbSize.Width) / trackRange);

            selectionRangeElement.Width = (SelectionEnd - SelectionStart) * thumbScale;
            Canvas.SetLeft(selectionRangeElement, thumbSize.Width * 0.5 + Math.Max(SelectionStart - Minimum, 0) * thumbScale);
        }

        private void thumbStartHorizontal_DragDelta(object sender, DragDeltaEventArgs e)
        {
            double thumbStart_Left = Canvas.GetLeft(thumbStart);
            double thumbEnd_Left = Canvas.GetLeft(thumbEnd);

            // Accepts the move only if the start thumb would stay left of the end thumb and right
            // of the Canvas origin.
            if (thumbStart_Left + e.HorizontalChange < thumbEnd_Left && thumbStart_Left + e.HorizontalChange > 0)
            {
                // Converts the thumb centre's pixel position to a value, snaps it to the nearest TickFrequency
                // step and clamps it to [Minimum, Maximum - Deadband]. For example, with left 42 (centre 50),
                // change 3, width 200, range 0–100 and tick 5, 53/200*100 = 26.5, divided by 5
                // gives 5.3, which rounds to 5, so the result is 25.
                SelectionStart = Math.Min(Maximum - Deadband, Math.Max(Minimum, Math.Round((((thumbStart_Left + 8 + e.HorizontalChange) / ActualWidth) * (Maximum - Minimum) / TickFrequency)) * TickFrequency + Minimum));

                // Pushes SelectionEnd forward when the new start would come within Deadband of it.
                if (SelectionEnd - SelectionStart < Deadband)
                {
                    SelectionEnd = SelectionStart + Deadband;
                }

                // Thumb positions are recomputed from the snapped value, so the thumb jumps in
                // TickFrequency steps instead of following the pointer pixel by pixel.
                SetPositionHorizontal();
                UpdateSelectionRangeHorizontal();

            }
        }

        private void thumbEndHorizontal_DragDelta(object sender, DragDeltaEventArgs e)
        {
            double thumbStart_Left = Canvas.GetLeft(thumbStart);
            double thumbEnd_Left = Canvas.GetLeft(thumbEnd);

            // Accepts the move only if the end thumb would stay right of the start thumb and
            // inside the control's width.
            if (thumbEnd_Left + e.HorizontalChange > thumbStart_Left && thumbEnd_Left + e.HorizontalChange < ActualWidth)
            {
                // Same conversion as the start thumb, clamped to [Minimum + Deadband, Maximum].
                // For left 142, change 4, width 200, range 0–100 and tick 5, the result is 154/200
                // × 100 = 77, then 77/5 = 15.4, rounded to 15, giving 75.
                SelectionEnd = Math.Max(Minimum + Deadband, Math.Min(Maximum, Math.Round((((thumbEnd_Left + 8 + e.HorizontalChange) / ActualWidth) * (Maximum - Minimum) / TickFrequency)) * TickFrequency + Minimum));

                // Pulls SelectionStart back when the new end would come within Deadband of it.
                if (SelectionEnd - SelectionStart < Deadband)
                {
                    SelectionStart = SelectionEnd - Deadband;
                }

                SetPositionHorizontal();
                UpdateSelectionRangeHorizontal();
            }
        }
        #endregion

        #region Vertical Overrides

        /// <summary>
        /// Vertical counterpart of SetPositionHorizontal. Top grows with the value, so Minimum sits
        /// at the top edge. With range 0–100, height 400 and value 25, top is 100, so Canvas.Top is
        /// 92.
        /// </summary>
        private void SetPositionVertical(double? height = null)
        {
            if (!IsSelectionRangeEnabled || thumbStart == null || thumbEnd == null)
            {
                return;
            }

            int halfHeight = 8; /*width of the thumb 16px*/
            double top = (SelectionStart - Minimum) * (height ?? ActualHeight) / (Maximum - Minimum);
            Canvas.SetTop(thumbStart, top - halfHeight);
            top = (SelectionEnd - Minimum) * (height ?? ActualHeight) / (Maximum - Minimum);
            Canvas.SetTop(thumbEnd, top - halfHeight);
        }
        private void UpdateSelectionRangeVertical()
        {
            Size thumbSize = new Size(0, 0);
            // Returns on an inverted range, for the same reason as the horizontal version.
            if (SelectionStart > SelectionEnd || !IsSelectionRangeEnabled)
            {
                return;
            }
            double trackRange = Maximum - Minimum;
            if (selectionRangeElement == null)
            {
                return;
            }
            double thumbScale;

            Size trackSize = track.RenderSize;
            // Pixels per value unit along the track height.
            thumbScale = Math.Max(0, (trackSize.Height - thumbSize.Height) / trackRange);

            selectionRangeElement.Height = (SelectionEnd - SelectionStart) * thumbScale;
            Canvas.SetTop(selectionRangeElement, thumbSize.Height * 0.5 + Math.Max(SelectionStart - Minimum, 0) * thumbScale);
        }

        private void thumbStartVertical_DragDelta(object sender, DragDeltaEventArgs e)
        {
            double thumbStart_Top = Canvas.GetTop(thumbStart);
            double thumbEnd_Top = Canvas.GetTop(thumbEnd);

            // Accepts the move only while the start thumb stays above the end thumb and below the
            // Canvas top.
            if (thumbStart_Top + e.VerticalChange < thumbEnd_Top && thumbStart_Top + e.VerticalChange > 0)
            {
                // For top 92, change −4, height 400, range 0–100 and tick 10, the result is 96/400
                // × 100 = 24, then 24/10 = 2.4, rounded to 2, giving 20, clamped to [Minimum,
                // Maximum − Deadband].
                SelectionStart = Math.Min(Maximum - Deadband, Math.Max(Minimum, Math.Round((((thumbStart_Top + 8 + e.VerticalChange) / ActualHeight) * (Maximum - Minimum) / TickFrequency)) * TickFrequency + Minimum));

                // Keeps the end at least Deadband below the new start.
                if (SelectionEnd - SelectionStart < Deadband)
                {
                    SelectionEnd = SelectionStart + Deadband;
                }

                SetPositionVertical();
                UpdateSelectionRangeVertical();

            }
        }

        private void thumbEndVertical_DragDelta(object sender, DragDeltaEventArgs e)
        {
            double thumbStart_Top = Canvas.GetTop(thumbStart);
            double thumbEnd_Top = Canvas.GetTop(thumbEnd);

            // Accepts the move only while the end thumb stays below the start thumb and within the
            // control's height.
            if (thumbEnd_Top + e.VerticalChange > thumbStart_Top && thumbEnd_Top + e.VerticalChange < ActualHeight)
            {
                // Snaps the end thumb's centre to a TickFrequency step, clamped to [Minimum +
                // Deadband, Maximum].
                SelectionEnd = Math.Max(Minimum + Deadband, Math.Min(Maximum, Math.Round((((thumbEnd_Top + 8 + e.VerticalChange) / ActualHeight) * (Maximum - Minimum) / TickFrequency)) * TickFrequency + Minimum));

                if (SelectionEnd - SelectionStart < Deadband)
                {
                    // Keeps the start at least Deadband above the new end.
                    SelectionStart = SelectionEnd - Deadband;
                }

                SetPositionVertical();
                UpdateSelectionRangeVertical();
            }
        }
        #endregion
    }
}
