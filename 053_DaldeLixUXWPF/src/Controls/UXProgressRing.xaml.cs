/*
 * Draws a circular progress indicator as two arcs: a full background ring in ProgressRingBoundary
 * and a progress arc in ProgressRingDrawingGrid whose sweep is proportional to a 0–100 percentage.
 * Nothing is drawn until the Loaded event. After that, the progress arc is rebuilt on each change
 * of percentage, type or arc brush, and both arcs are rebuilt when the boundary changes size.
 * Width, start angle and pattern-ring properties have no change callbacks, so new values for them
 * appear only at the next such rebuild.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DaldeLix.UX.WPF.Controls
{
    public partial class UXProgressRing : UserControl
    {
        /// <summary>
        /// Parsed once when the type is initialized and shared by every instance as metadata
        /// defaults.
        /// </summary>
        private static Brush _defaultPatternRingColor = (Brush)(new BrushConverter().ConvertFrom("#FFC5D4E3"));
        private static Brush _defaultColor = (Brush)(new BrushConverter().ConvertFrom("#FF0672CB"));

        #region DependencyProperties
        public static readonly DependencyProperty ProgressRingTypeProperty = DependencyProperty.Register("ProgressRingType", typeof(UXProgressRingType), typeof(UXProgressRing),
            new PropertyMetadata(UXProgressRingType.Default, RedrawPercentageProgressArc));
        /// <summary>
        /// The validate callback rejects values outside 0 to 100, so SetValue throws
        /// ArgumentException instead of storing them; accepted changes redraw the progress arc.
        /// </summary>
        public static readonly DependencyProperty ProgressPercentageValueProperty = DependencyProperty.Register("ProgressPercentageValue",
            typeof(double), typeof(UXProgressRing), new UIPropertyMetadata(0d, RedrawPercentageProgressArc), ValidateProgressPercentageValueCallback);
        /// <summary>
        /// Must be zero or more; there is no change callback, so a new width is used only at the
        /// next redraw.
        /// </summary>
        public static readonly DependencyProperty ProgressRingDrawnArcWidthProperty = DependencyProperty.Register("ProgressRingDrawnArcWidth",
            typeof(double), typeof(UXProgressRing), new UIPropertyMetadata(4d), ValidateValueIsGreaterThanOrEqualToZero);
        public static readonly DependencyProperty ProgressRingDrawnArcBrushProperty = DependencyProperty.Register("ProgressRingDrawnArcBrush", typeof(Brush), typeof(UXProgressRing),
            new UIPropertyMetadata(_defaultColor, RedrawPercentageProgressArc));
        /// <summary>
        /// Validated to 0 through 360 and defaults to 270; like the widths, a change takes effect
        /// only at the next redraw.
        /// </summary>
        public static readonly DependencyProperty ProgressRingStartAngleProperty = DependencyProperty.Register("ProgressRingStartAngle", typeof(double), typeof(UXProgressRing),
            new UIPropertyMetadata(270d), ValidateProgressRingAngleCallback);
        public static readonly DependencyProperty PatternRingArcWidthProperty = DependencyProperty.Register("PatternRingArcWidth", typeof(double), typeof(UXProgressRing),
            new UIPropertyMetadata(4d), ValidateValueIsGreaterThanOrEqualToZero);
        public static readonly DependencyProperty PatternRingBrushProperty = DependencyProperty.Register("PatternRingBrush", typeof(Brush), typeof(UXProgressRing),
            new UIPropertyMetadata(_defaultPatternRingColor));
        #endregion

        /// <summary>
        /// Gates both draw methods: change callbacks that fire before Loaded return early, and the
        /// Loaded handler then draws the initial state.
        /// </summary>
        private bool _uxProgressRingLoaded = false;

        /// <summary>
        /// Holds the current background ring so a resize can remove it before adding a replacement;
        /// without this the boundary would gather one extra ring per resize.
        /// </summary>
        private Arc _patternRingArc = null;

        public UXProgressRing()
        {
            InitializeComponent();
        }

        #region Getters and Setters

        public UXProgressRingType ProgressRingType
        {
            get { return (UXProgressRingType)GetValue(ProgressRingTypeProperty); }
            set { SetValue(ProgressRingTypeProperty, value); }
        }

        public double ProgressPercentageValue
        {
            get { return (double)GetValue(ProgressPercentageValueProperty); }
            set { SetValue(ProgressPercentageValueProperty, value); }
        }

        private static bool ValidateProgressPercentageValueCallback(object newValue)
        {
            var newValueDouble = (double)newValue;

            return ((newValueDouble >= 0) && (newValueDouble <= 100));
        }

        private static void RedrawPercentageProgressArc(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var progressRing = ((UXProgressRing)d);
            progressRing.DrawArcBasedOnPercentageValue();
        }

        public double ProgressRingDrawnArcWidth
        {
            get { return (double)GetValue(ProgressRingDrawnArcWidthProperty); }
            set { SetValue(ProgressRingDrawnArcWidthProperty, value); }
        }

        private static bool ValidateValueIsGreaterThanOrEqualToZero(object value)
        {
            return ((double)value >= 0);
        }

        public Brush ProgressRingDrawnArcBrush
        {
            get { return (Brush)GetValue(ProgressRingDrawnArcBrushProperty); }
            set { SetValue(ProgressRingDrawnArcBrushProperty, value); }
        }

        public double ProgressRingStartAngle
        {
            get { return (double)GetValue(ProgressRingStartAngleProperty); }
            set { SetValue(ProgressRingStartAngleProperty, value); }
        }

        private static bool ValidateProgressRingAngleCallback(object value)
        {
            var vDouble = (double)value;
            return (vDouble >= 0) && (vDouble <= 360);
        }

        public double PatternRingArcWidth
        {
            get { return (double)GetValue(PatternRingArcWidthProperty); }
            set { SetValue(PatternRingArcWidthProperty, value); }
        }

        public Brush PatternRingBrush
        {
            get { return (Brush)GetValue(PatternRingBrushProperty); }
            set { SetValue(PatternRingBrushProperty, value); }
        }

        #endregion


        private void DrawPatternEllipse()
        {
            if (!_uxProgressRingLoaded)
            {
                return;
            }

            // The background ring ignores ProgressRingStartAngle and always uses a fixed 270 start
            // with a full 360 sweep.
            _patternRingArc = new Arc()
            {
                StartAngle = 270,
                EndAngle = 270,
                SweepAngle = 360,
                Stroke = this.PatternRingBrush,
                StrokeThickness = this.PatternRingArcWidth,
            };

            ProgressRingBoundary.Children.Add(_patternRingArc);
        }

        private void DrawArcBasedOnPercentageValue()
        {
            if (!_uxProgressRingLoaded)
            {
                return;
            }

            // Example with a start of 270: 25% gives a sweep of 90 and an end of 180. For 90%, the
            // sweep is 324 and 270 − 324 = −54 is negative, so the end is 270 + 36 = 306, the same
            // angle wrapped into 0–360.
            var sweepAngleComputed = (ProgressPercentageValue / 100) * 360;
            var FinalEndAngle = (ProgressRingStartAngle - sweepAngleComputed) >= 0 ? (ProgressRingStartAngle - sweepAngleComputed) : (ProgressRingStartAngle + (360 - sweepAngleComputed));

            // Clearing first keeps exactly one progress arc in the grid however often this runs.
            ProgressRingDrawingGrid.Children.Clear();

            Arc ringProgress = new Arc()
            {
                StartAngle = ProgressRingStartAngle,
                EndAngle = FinalEndAngle,
                SweepAngle = sweepAngleComputed,
                Stroke = ProgressRingDrawnArcBrush,
                StrokeThickness = ProgressRingDrawnArcWidth,
            };

            ProgressRingDrawingGrid.Children.Add(ringProgress);
        }

        /// <summary>
        /// Before Loaded, the removal is skipped and both draw calls return early. After Loaded,
        /// the old ring is removed and both arcs are rebuilt from the current property values.
        /// </summary>
        private void ProgressRingBoundary_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (_uxProgressRingLoaded)
            {
                ProgressRingBoundary.Children.Remove(_patternRingArc);
            }
            DrawPatternEllipse();
            DrawArcBasedOnPercentageValue();
        }

        /// <summary>
        /// The flag must be set before drawing, since both draw methods return early while it is
        /// false.
        /// </summary>
        private void ProgressRingBoundary_OnLoaded(object sender, RoutedEventArgs e)
        {
            _uxProgressRingLoaded = true;
            DrawPatternEllipse();
            DrawArcBasedOnPercentageValue();
        }
    }
}
