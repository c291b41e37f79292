/*
 * Provides the small UX building blocks: text blocks and header buttons carrying a type that their
 * styles can switch on, and a button whose hit test is widened to a centred area. It also has an
 * arc shape computed from angles, an adorner that hosts flyout content on the adorner layer, and a
 * gradient noise generator over its own permutation table. The classes share no state, and most
 * dependency properties exist for styles and templates to read and for layout to react to.
 */
namespace DaldeLix.UX.WPF.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// A text block in the UX styles: its Type picks the typography and SemanticColor the colour of its style.
    /// </summary>
    public class UXTextBlock : TextBlock
    {
        /// <summary>
        /// A change of Type triggers a new measure because typography changes the text's size;
        /// SemanticColor below only triggers a redraw.
        /// </summary>
        public static readonly DependencyProperty TypeProperty =
            DependencyProperty.Register(nameof(Type), typeof(UXTextBlockType), typeof(UXTextBlock), new FrameworkPropertyMetadata(default(UXTextBlockType), FrameworkPropertyMetadataOptions.AffectsMeasure));

        public static readonly DependencyProperty SemanticColorProperty =
            DependencyProperty.Register(nameof(SemanticColor), typeof(UXTextBlockSemanticColorType), typeof(UXTextBlock), new FrameworkPropertyMetadata(default(UXTextBlockSemanticColorType), FrameworkPropertyMetadataOptions.AffectsRender));

        public UXTextBlockType Type
        {
            get => (UXTextBlockType)GetValue(TypeProperty);
            set => SetValue(TypeProperty, value);
        }

        public UXTextBlockSemanticColorType SemanticColor
        {
            get => (UXTextBlockSemanticColorType)GetValue(SemanticColorProperty);
            set => SetValue(SemanticColorProperty, value);
        }
    }

    /// <summary>
    /// A button of the window header (minimize, maximize, restore, close), by its Type.
    /// </summary>
    public class UXWindowHeaderButton : Button
    {
        public static readonly DependencyProperty TypeProperty =
            DependencyProperty.Register(nameof(Type), typeof(UXWindowHeaderButtonType), typeof(UXWindowHeaderButton), new FrameworkPropertyMetadata(default(UXWindowHeaderButtonType)));

        /// <summary>
        /// The CLR accessor is internal, so code outside this assembly cannot use it, though the
        /// public TypeProperty still lets styles and XAML read and set the value.
        /// </summary>
        internal UXWindowHeaderButtonType Type
        {
            get => (UXWindowHeaderButtonType)GetValue(TypeProperty);
            set => SetValue(TypeProperty, value);
        }
    }

    /// <summary>
    /// A button whose hit area may be larger than its visual (HitAreaWidth and HitAreaHeight of derived buttons,
    /// 0 meaning the button's own size): a press within the extended area counts as a press on the button.
    /// </summary>
    public class ExtendedHitAreaButton : Button
    {
        /// <summary>
        /// A point inside the widened area hits the button even where nothing is drawn; any other
        /// point falls back to the normal hit test.
        /// </summary>
        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            var area = HitArea();
            return area.Contains(hitTestParameters.HitPoint) ? new PointHitTestResult(this, hitTestParameters.HitPoint) : base.HitTestCore(hitTestParameters);
        }

        /// <summary>
        /// The hit area, centred on the button.
        /// </summary>
        protected virtual Rect HitArea()
        {
            // The larger of actual size and requested hit size is used, so the area never shrinks
            // below the button. For example, with a width of 20 and HitAreaWidth 40 the width is
            // 40 and the left edge is at -10, spanning -10 to 30.
            double width = Math.Max(ActualWidth, ValueOf("HitAreaWidth"));
            double height = Math.Max(ActualHeight, ValueOf("HitAreaHeight"));
            return new Rect((ActualWidth - width) / 2, (ActualHeight - height) / 2, width, height);
        }

        private double ValueOf(string propertyName)
        {
            // Looked up by name on the runtime type, so only a derived class that registers a
            // double property with that name widens the area; otherwise 0 is used and the button's
            // own size wins.
            var descriptor = System.ComponentModel.DependencyPropertyDescriptor.FromName(propertyName, GetType(), GetType());
            return descriptor?.GetValue(this) is double value ? value : 0d;
        }
    }

    /// <summary>
    /// An arc of a circle inscribed in the shape's box, from StartAngle sweeping SweepAngle degrees (clockwise,
    /// 0 degrees at the right); a full sweep draws the whole circle.
    /// </summary>
    public class Arc : Shape
    {
        /// <summary>
        /// Each angle is a double defaulting to 0 that triggers a redraw when changed.
        /// </summary>
        public static readonly DependencyProperty StartAngleProperty = Register(nameof(StartAngle));
        public static readonly DependencyProperty EndAngleProperty = Register(nameof(EndAngle));
        public static readonly DependencyProperty SweepAngleProperty = Register(nameof(SweepAngle));

        public double StartAngle
        {
            get => (double)GetValue(StartAngleProperty);
            set => SetValue(StartAngleProperty, value);
        }

        public double EndAngle
        {
            get => (double)GetValue(EndAngleProperty);
            set => SetValue(EndAngleProperty, value);
        }

        public double SweepAngle
        {
            get => (double)GetValue(SweepAngleProperty);
            set => SetValue(SweepAngleProperty, value);
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                // Each radius is reduced by half the stroke so the stroke stays inside the box,
                // and clamped at 0 for tiny boxes. For example, a 100 by 60 box with stroke 4
                // gives rx 48 and ry 28.
                double inset = StrokeThickness / 2;
                double rx = Math.Max(0, ActualWidth / 2 - inset);
                double ry = Math.Max(0, ActualHeight / 2 - inset);
                var center = new Point(ActualWidth / 2, ActualHeight / 2);
                // An ArcSegment cannot draw a full turn because its start and end points coincide,
                // so sweeps of 360 or more use an ellipse.
                if (SweepAngle >= 360)
                {
                    return new EllipseGeometry(center, rx, ry);
                }

                // Screen y grows downward, so growing angles move clockwise and 90 degrees is the
                // lowest point of the circle.
                Point PointAt(double angle) => new Point(center.X + rx * Math.Cos(angle * Math.PI / 180), center.Y + ry * Math.Sin(angle * Math.PI / 180));
                var figure = new PathFigure { StartPoint = PointAt(StartAngle), IsClosed = false };
                // The large-arc flag picks the longer of the two arcs between the end points once
                // the sweep passes 180. For example, start 0 and sweep 270 ends at the top point
                // with the flag set.
                figure.Segments.Add(new ArcSegment(PointAt(StartAngle + SweepAngle), new Size(rx, ry), 0, SweepAngle > 180, SweepDirection.Clockwise, true));
                return new PathGeometry(new[] { figure });
            }
        }

        private static DependencyProperty Register(string name) =>
            DependencyProperty.Register(name, typeof(double), typeof(Arc), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));
    }

    /// <summary>
    /// The adorner a flyout opens in: it shows the flyout's content beside its placement target, moved by the
    /// offset (applied as the content's left and top margin).
    /// </summary>
    internal sealed class FlyoutAdorner : Adorner
    {
        /// <summary>
        /// Captured once from the adorned element; if no adorner layer lies above it this is null,
        /// and Show and Hide only change visibility.
        /// </summary>
        private readonly AdornerLayer layer;
        private FrameworkElement content;

        public FlyoutAdorner(UIElement adornedElement, FrameworkElement content, Vector offset)
            : base(adornedElement)
        {
            layer = AdornerLayer.GetAdornerLayer(adornedElement);
            Focusable = true;
            AddContent(content, offset);
        }

        /// <summary>
        /// Exactly one child while content is attached, matching GetVisualChild, which returns the
        /// content for any index.
        /// </summary>
        protected override int VisualChildrenCount => content == null ? 0 : 1;

        /// <summary>
        /// Replaces any earlier content by detaching it first, so at most one visual child is ever
        /// attached. The offset becomes the new content's left and top margin.
        /// </summary>
        public void AddContent(FrameworkElement flyoutContent, Vector offset)
        {
            if (content != null)
            {
                RemoveVisualChild(content);
            }

            content = flyoutContent;
            content.Margin = new Thickness(offset.X, offset.Y, 0, 0);
            AddVisualChild(content);
            InvalidateMeasure();
        }

        public void Show()
        {
            // Adds only when not yet parented, so repeated Show calls never put the adorner into
            // the layer twice.
            if (layer != null && VisualTreeHelper.GetParent(this) == null)
            {
                layer.Add(this);
            }

            Visibility = Visibility.Visible;
        }

        public void Hide()
        {
            Visibility = Visibility.Collapsed;
            // Detaching from the layer lets the next Show add it again.
            layer?.Remove(this);
        }

        protected override Visual GetVisualChild(int index) => content;

        protected override Size MeasureOverride(Size constraint)
        {
            // Measured with unlimited room so the content takes its natural size, not one limited
            // by the adorned element.
            content?.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return base.MeasureOverride(constraint);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Arranged at the origin with its desired size, which includes the margin, so the
            // margin set from the offset shifts the content.
            content?.Arrange(new Rect(content.DesiredSize));
            return finalSize;
        }
    }

    /// <summary>
    /// Improved Perlin noise (gradient noise in three dimensions, values in [-1, 1]) over a permutation of its
    /// own: a random one when randomized, else the identity.
    /// </summary>
    public class DynamicPerlin
    {
        /// <summary>
        /// The 256-entry table stored twice, so corner lookups such as permutation[b + 1] can reach
        /// index 511 without wrapping.
        /// </summary>
        private readonly int[] permutation = new int[512];

        public DynamicPerlin(bool randomize)
        {
            var p = new int[256];
            for (int i = 0; i < 256; i++)
            {
                p[i] = i;
            }

            if (randomize)
            {
                var random = new Random();
                // Fisher-Yates shuffle: each step swaps position i with a random position from 0
                // to i, giving every ordering the same chance.
                for (int i = 255; i > 0; i--)
                {
                    int j = random.Next(i + 1);
                    (p[i], p[j]) = (p[j], p[i]);
                }
            }

            for (int i = 0; i < 512; i++)
            {
                permutation[i] = p[i & 255];
            }
        }

        public double Noise(double x, double y, double z)
        {
            // Cell coordinates wrap at 256, so the noise repeats every 256 units. On negatives the
            // mask acts on two's complement; for example, floor(-1.5) is -2, which masks to 254.
            int xi = (int)Math.Floor(x) & 255, yi = (int)Math.Floor(y) & 255, zi = (int)Math.Floor(z) & 255;
            // What remains is the offset inside the cell, from 0 up to but not including 1.
            x -= Math.Floor(x);
            y -= Math.Floor(y);
            z -= Math.Floor(z);
            // The fade curve 6t^5 - 15t^4 + 10t^3 has zero first and second derivatives at 0 and
            // 1, so neighbouring cells join smoothly; Fade(0.5) is 0.5.
            double u = Fade(x), v = Fade(y), w = Fade(z);
            // Chained lookups hash each of the eight cube corners from the cell coordinates.
            int a = permutation[xi] + yi, aa = permutation[a] + zi, ab = permutation[a + 1] + zi;
            int b = permutation[xi + 1] + yi, ba = permutation[b] + zi, bb = permutation[b + 1] + zi;
            // The eight corner gradient values are blended along x, then y, then z, using the
            // faded weights.
            return Lerp(w,
                Lerp(v, Lerp(u, Grad(permutation[aa], x, y, z), Grad(permutation[ba], x - 1, y, z)),
                        Lerp(u, Grad(permutation[ab], x, y - 1, z), Grad(permutation[bb], x - 1, y - 1, z))),
                Lerp(v, Lerp(u, Grad(permutation[aa + 1], x, y, z - 1), Grad(permutation[ba + 1], x - 1, y, z - 1)),
                        Lerp(u, Grad(permutation[ab + 1], x, y - 1, z - 1), Grad(permutation[bb + 1], x - 1, y - 1, z - 1))));
        }

        private static double Fade(double t) => t * t * t * (t * (t * 6 - 15) + 10);

        private static double Lerp(double t, double a, double b) => a + t * (b - a);

        private static double Grad(int hash, double x, double y, double z)
        {
            // The low four bits choose a gradient direction, and the result is its dot product
            // with the offset. For example, h = 0 gives x + y and h = 13 gives -y + z.
            int h = hash & 15;
            double u = h < 8 ? x : y;
            double v = h < 4 ? y : (h == 12 || h == 14 ? x : z);
            return ((h & 1) == 0 ? u : -u) + ((h & 2) == 0 ? v : -v);
        }
    }
}
