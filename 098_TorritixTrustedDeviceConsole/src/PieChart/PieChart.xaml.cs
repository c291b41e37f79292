/*
 * Draws a pie chart on a canvas from a list of PieChartModel items, with one filled wedge per item
 * sized by its share of the summed values. Setting ChartDataSource triggers the DrawPieChart
 * callback, which rebuilds the whole canvas from the current ChartWidth and ChartHeight. Those two
 * should therefore be set before the data source, because changing them later does not redraw.
 * Wedges are laid clockwise from the three o'clock position in list order and separated by white
 * lines. The same list then feeds the details items control.
 */
namespace Torritix.TrustedDevice.Console.PieChart
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using DaldeLix.Common;
    using Torritix.TrustedDevice.Console.Model;
    using Torritix.TrustedDevice.Console.ViewModel;

    /// <summary>
    /// Interaction logic for PieChart.xaml
    /// </summary>
    public partial class PieChart : UserControl
    {
        /// <summary>
        /// Dependency property for chart height
        /// </summary>
        public static readonly DependencyProperty ChartHeightProperty = DependencyProperty.Register(
               "ChartHeight",
               typeof(int),
               typeof(PieChart));

        /// <summary>
        /// Dependency property for chart width
        /// </summary>
        public static readonly DependencyProperty ChartWidthtProperty = DependencyProperty.Register(
               "ChartWidth",
               typeof(int),
               typeof(PieChart));

        /// <summary>
        /// Dependency property for chart data model
        /// </summary>
        public static readonly DependencyProperty ChartDataSourceProperty = DependencyProperty.Register(
               "ChartDataSource",
               typeof(IEnumerable),
               typeof(PieChart),
               new PropertyMetadata(DrawPieChart));

        /// <summary>
        /// Dependency property for Percentage value
        /// </summary>
        public static readonly DependencyProperty PercentageProperty = DependencyProperty.Register(
               "Percentage",
               typeof(int),
               typeof(PieChart));

        /// <summary>
        /// Dependency property for Percentage range text
        /// </summary>
        public static readonly DependencyProperty PercentageRangeTextProperty = DependencyProperty.Register(
               "PercentageRangeText",
               typeof(string),
               typeof(PieChart));

        private readonly ILogFactory logFactory;
        private readonly ILog _log;

        /// <summary>
        /// Initializes a new instance of the <see cref="PieChart"/> class.
        /// </summary>
        public PieChart()
        {
            this.InitializeComponent();
            // Logging is set up only when the locator already holds a factory; otherwise _log
            // stays null and each later log call is skipped by the null-conditional operator.
            if (ViewModelLocator.LogFactory != null)
            {
                this.logFactory = ViewModelLocator.LogFactory;
                this._log = this.logFactory.CreateLogger(nameof(DashBoardViewModel), typeof(DashBoardViewModel));
                this._log?.Info("PieChart initiated.");
            }
        }

        /// <summary>
        /// Gets or sets on chart height value
        /// </summary>
        public int ChartHeight
        {
            get
            {
                return (int)this.GetValue(ChartHeightProperty);
            }

            set
            {
                this.SetValue(ChartHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets on chart width value
        /// </summary>
        public int ChartWidth
        {
            get
            {
                return (int)this.GetValue(ChartWidthtProperty);
            }

            set
            {
                this.SetValue(ChartWidthtProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets on chart data model list
        /// </summary>
        public IEnumerable ChartDataSource
        {
            get
            {
                return (IEnumerable)this.GetValue(ChartDataSourceProperty);
            }

            set
            {
                this.SetValue(ChartDataSourceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets on chart percentage value
        /// </summary>
        public int Percentage
        {
            get
            {
                return (int)this.GetValue(PercentageProperty);
            }

            set
            {
                this.SetValue(PercentageProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets on chart percentage range text
        /// </summary>
        public string PercentageRangeText
        {
            get
            {
                return (string)this.GetValue(PercentageRangeTextProperty);
            }

            set
            {
                this.SetValue(PercentageRangeTextProperty, value);
            }
        }

        /// <summary>
        /// Draw pie chart based on given data
        /// </summary>
        /// <param name="d">Dependency Object</param>
        /// <param name="e">Dependency Property</param>
        private static void DrawPieChart(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Property-changed callbacks are static, so the changed instance arrives as d and is
            // cast back to reach its drawing method.
            var pieChart = (PieChart)d;
            pieChart.DrawArcBasedOnPercentageValue();
        }

        /// <summary>
        /// Draw Arc based on percentage value.
        /// </summary>
        private void DrawArcBasedOnPercentageValue()
        {
            this._log?.Info("Executing DrawArcBasedOnPercentageValue");
            // Width supplies the radius and the horizontal centre, while height supplies only the
            // vertical centre: a 200 by 150 chart gives radius 100 centred at (100, 75).
            float pieSize = this.ChartWidth;
            float circleDiameter = this.ChartHeight;
            float centerX = pieSize / 2;
            float centerY = circleDiameter / 2;
            float radius = pieSize / 2;
            this.mainCanvas.Width = pieSize;
            this.mainCanvas.Height = circleDiameter;
            // Clearing first makes each new data source replace the previous wedges instead of
            // stacking on them.
            this.mainCanvas.Children.Clear();
            if (this.ChartDataSource != null)
            {
                // The source must be a List<PieChartModel>; any other IEnumerable throws
                // InvalidCastException here.
                var pieModelList = (List<PieChartModel>)this.ChartDataSource;

                double totalValue = 0.01; // if total is 0, no need to proceed as it will cause divideby0 exception. so, added very small value
                foreach (var item in pieModelList)
                {
                    totalValue += item.Value;
                }

                // Scale turns raw values into percentages of the total. For values 30 and 70 the
                // total is 100.01, so the wedges come to about 29.997% and 69.993%. When all
                // values are zero, scale is 10000 and every wedge has zero sweep.
                double scale = 100 / totalValue;
                float startAngle = 0;
                float endAngle = 0;
                foreach (var item in pieModelList)
                {
                    double percentValue = item.Value * scale;

                    // Angles are in degrees and converted to radians. Because WPF's y axis points
                    // down, growing angles move clockwise from the rightmost point of the circle.
                    double startX = (radius * System.Math.Cos(startAngle * System.Math.PI / 180)) + centerX;
                    double startY = (radius * System.Math.Sin(startAngle * System.Math.PI / 180)) + centerY;

                    // The sweep is percent times 3.6 degrees: a 25% item starting at 90° ends at
                    // 180°, the leftmost point (centerX - radius, centerY).
                    endAngle = ((float)percentValue * 360f / 100f) + startAngle;
                    double endX = (radius * System.Math.Cos(endAngle * System.Math.PI / 180)) + centerX;
                    double endY = (radius * System.Math.Sin(endAngle * System.Math.PI / 180)) + centerY;

                    // The figure starts at the centre, so this segment runs out along the radius
                    // to the arc's start; false leaves it unstroked.
                    LineSegment startLine = new LineSegment(new Point(startX, startY), false);
                    // With only two endpoints and a radius, two arcs are possible, so IsLargeArc
                    // picks the longer one for wedges over 180°. A single item reaches about
                    // 99.99%, so its end point sits just short of its start and the arc spans
                    // nearly the whole circle.
                    ArcSegment arc = new ArcSegment()
                    {
                        Size = new Size(radius, radius),
                        Point = new Point(endX, endY),
                        SweepDirection = SweepDirection.Clockwise,
                        IsLargeArc = percentValue > 50,
                    };

                    // Returning to the centre closes the wedge shape; the figure is also marked
                    // closed below, so it fills as a solid sector.
                    LineSegment endLine = new LineSegment(new Point(centerX, centerY), false);
                    Point startPoint = new Point(centerX, centerY);

                    List<PathSegment> segmentCollection = new List<PathSegment>();
                    segmentCollection.Add(startLine);
                    segmentCollection.Add(arc);
                    segmentCollection.Add(endLine);

                    PathFigure pathFigure = new PathFigure(startPoint, segmentCollection, true);

                    List<PathFigure> pathFigureCollection = new List<PathFigure>();
                    pathFigureCollection.Add(pathFigure);
                    PathGeometry pathGeometry = new PathGeometry(pathFigureCollection);

                    Path path = new Path()
                    {
                        Fill = item.ColorBrush,
                        Data = pathGeometry,
                    };

                    this.mainCanvas.Children.Add(path);
                    // The next wedge starts where this one ended, so the wedges tile the circle in
                    // list order.
                    startAngle = endAngle;

                    // These lines are added after the wedge, so they paint over both of its
                    // straight edges in white and leave visible gaps between neighbouring wedges.
                    Line boundary2 = new Line()
                    {
                        X1 = centerX,
                        Y1 = centerY,
                        X2 = startLine.Point.X,
                        Y2 = startLine.Point.Y,
                        Stroke = Brushes.White,
                        StrokeThickness = 5,
                    };
                    Line boundary3 = new Line()
                    {
                        X1 = centerX,
                        Y1 = centerY,
                        X2 = arc.Point.X,
                        Y2 = arc.Point.Y,
                        Stroke = Brushes.White,
                        StrokeThickness = 5,
                    };
                    this.mainCanvas.Children.Add(boundary2);
                    this.mainCanvas.Children.Add(boundary3);
                }

                // The list is bound only in this branch, so a null data source clears the canvas
                // but leaves the previous items in the details control.
                this.detailsItemsControl.ItemsSource = this.ChartDataSource;
            }
        }
    }
}
