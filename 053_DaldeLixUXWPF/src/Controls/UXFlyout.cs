/*
 * Shows a FrameworkElement as a floating panel next to a target element, hosted in a
 * FlyoutAdorner. Setting IsOpen drives everything. Its change callback either calls ShowFlyout,
 * which sizes and measures Child, works out its offset from PlacementTarget with CalculateOffset
 * and passes both to the adorner, or calls HideFlyout, which hides the adorner. While the flyout
 * is open, handlers on the adorner close it on Escape or when keyboard focus leaves it, in both
 * cases only if AutoClose is set. A Margin change runs the offset calculation again.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DaldeLix.UX.WPF.Controls
{
    public class UXFlyout : UserControl, IUXFlyout
    {
        #region fields
        /// <summary>
        /// PlacementTarget and Child have no defaults. Both must be set before IsOpen becomes true,
        /// because ShowFlyout and CalculateOffset use them without null checks.
        /// </summary>
        public static readonly DependencyProperty PlacementTargetProperty = DependencyProperty.Register("PlacementTarget", typeof(FrameworkElement), typeof(UXFlyout), null);
        public static readonly DependencyProperty ChildProperty = DependencyProperty.Register("Child", typeof(FrameworkElement), typeof(UXFlyout), null);
        public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register("Placement", typeof(PlacementArea), typeof(UXFlyout), new FrameworkPropertyMetadata(PlacementArea.Bottom));
        /// <summary>
        /// Registers its own Width and Height on UXFlyout, separate from FrameworkElement's, and
        /// these are applied to Child rather than to this control. With no metadata they default to
        /// 0, which ShowFlyout treats as unset.
        /// </summary>
        public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(double), typeof(UXFlyout));
        public static readonly DependencyProperty HeightProperty = DependencyProperty.Register("Height", typeof(double), typeof(UXFlyout));
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(UXFlyout), new PropertyMetadata(default(bool), OnIsOpenChanged));
        public static readonly DependencyProperty AutoCloseProperty = DependencyProperty.Register("AutoClose", typeof(bool), typeof(UXFlyout), new PropertyMetadata(default(bool)));

        private FrameworkElement _flyoutContentPresenter;
        /// <summary>
        /// Created on the first opening and reused afterwards; later openings pass the content
        /// through AddContent instead of building another adorner.
        /// </summary>
        private FlyoutAdorner _flyoutAdorner;
        /// <summary>
        /// True between a ShowFlyout and the following HideFlyout. HideFlyout checks it so that the
        /// adorner is not hidden or unsubscribed without a matching show.
        /// </summary>
        private bool _isExpanded;
        #endregion fields

        #region Constructor

        public UXFlyout()
        {
            // Margin belongs to a base class, so this control learns of Margin changes through a
            // value-changed hook on its property descriptor.
            DependencyPropertyDescriptor.FromProperty(UserControl.MarginProperty, typeof(UserControl))?.AddValueChanged(this, OnMarginChanged);
        }

        #endregion Constructor

        #region properties
        public FrameworkElement PlacementTarget
        {
            get { return (FrameworkElement)GetValue(PlacementTargetProperty); }

            set { SetValue(PlacementTargetProperty, value); }
        }

        public FrameworkElement Child
        {
            get { return (FrameworkElement)GetValue(ChildProperty); }

            set { SetValue(ChildProperty, value); }
        }

        public PlacementArea Placement
        {
            get { return (PlacementArea)GetValue(PlacementProperty); }

            set { SetValue(PlacementProperty, value); }
        }

        public double Width
        {
            get { return (double)GetValue(WidthProperty); }

            // The copy to the presenter happens only when this CLR setter runs. Before the first
            // opening the setter only stores the value for ShowFlyout.
            set
            {
                SetValue(WidthProperty, value);
                if (_flyoutContentPresenter != null)
                {
                    _flyoutContentPresenter.Width = Width;
                }
            }
        }

        public double Height
        {
            get { return (double)GetValue(HeightProperty); }

            set
            {
                SetValue(HeightProperty, value);
                if (_flyoutContentPresenter != null)
                {
                    _flyoutContentPresenter.Height = Height;
                }
            }
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);

            set
            {
                // Any change of the value opens or closes the flyout through OnIsOpenChanged.
                // HideFlyout returns early if nothing is shown.
                SetValue(IsOpenProperty, value);
            }
        }

        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var flyout = (UXFlyout)d;
            if ((bool)e.NewValue)
            {
                flyout.ShowFlyout();
            }
            else
                flyout.HideFlyout();
        }

        public bool AutoClose
        {
            get => (bool)GetValue(AutoCloseProperty);

            set => SetValue(AutoCloseProperty, value);
        }

        private void OnMarginChanged(object sender, EventArgs e)
        {
            // Repositioning runs only while open, because before the first ShowFlyout the
            // presenter and adorner do not exist.
            if (IsOpen)
            {
                ReCalculateOffset();
            }
        }
        #endregion properties

        #region methods
        private Vector CalculateOffset(Size containerSize)
        {
            // The offset is measured from the top-left corner of PlacementTarget.
            // transformedPoint, the target's position in its window, is used only to test whether
            // the flyout would run past the window's right or bottom edge.
            Window mainWindow = Window.GetWindow(PlacementTarget);
            Point transformedPoint = PlacementTarget.TransformToAncestor(mainWindow).Transform(new Point(0, 0));
            var mainWindowWidth = mainWindow.ActualWidth;
            var mainWindowHeight = mainWindow.ActualHeight;

            Vector offset = new Vector();
            // VerticalAlignment and HorizontalAlignment are this control's own alignment and set
            // how the flyout lines up along the target's edge. Bottom or Right aligns the far
            // edges and Center centers the two. Any other value aligns the near edges, unless the
            // flyout would overflow the window and there is room to align the far edges instead.
            switch (Placement)
            {
                case PlacementArea.Left:
                    var deltaY = 0.0;
                    if (VerticalAlignment == VerticalAlignment.Bottom)
                    {
                        deltaY = PlacementTarget.ActualHeight - containerSize.Height;
                    }
                    else if (VerticalAlignment == VerticalAlignment.Center)
                    {
                        deltaY = (PlacementTarget.ActualHeight / 2) - (containerSize.Height / 2);
                    }
                    else if (transformedPoint.Y + containerSize.Height > mainWindowHeight && transformedPoint.Y >= containerSize.Height)
                    {
                        deltaY = PlacementTarget.ActualHeight - containerSize.Height;
                    }

                    // The negative X places the flyout's right edge on the target's left edge.
                    offset = new Vector(-containerSize.Width, deltaY);
                    break;
                case PlacementArea.Right:
                    var deltaY1 = 0.0;
                    if (VerticalAlignment == VerticalAlignment.Bottom)
                    {
                        deltaY1 = PlacementTarget.ActualHeight - containerSize.Height;
                    }
                    else if (VerticalAlignment == VerticalAlignment.Center)
                    {
                        deltaY1 = (PlacementTarget.ActualHeight / 2) - (containerSize.Height / 2);
                    }
                    else if (transformedPoint.Y + containerSize.Height > mainWindowHeight && transformedPoint.Y >= containerSize.Height)
                    {
                        deltaY1 = PlacementTarget.ActualHeight - containerSize.Height;
                    }

                    offset = new Vector(PlacementTarget.ActualWidth, deltaY1);
                    break;
                case PlacementArea.Top:
                    var deltaX = 0.0;
                    if (HorizontalAlignment == HorizontalAlignment.Right)
                    {
                        deltaX = PlacementTarget.ActualWidth - containerSize.Width;
                    }
                    else if (HorizontalAlignment == HorizontalAlignment.Center)
                    {
                        deltaX = (PlacementTarget.ActualWidth / 2) - (containerSize.Width / 2);
                    }
                    else if (transformedPoint.X + containerSize.Width > mainWindowWidth && transformedPoint.X >= containerSize.Width)
                    {
                        deltaX = PlacementTarget.ActualWidth - containerSize.Width;
                    }

                    // The negative Y places the flyout above the target. Bottom below uses the
                    // target's height to start just under it.
                    offset = new Vector(deltaX, -containerSize.Height);
                    break;
                case PlacementArea.Bottom:
                    var deltaX1 = 0.0;
                    if (HorizontalAlignment == HorizontalAlignment.Right)
                    {
                        deltaX1 = PlacementTarget.ActualWidth - containerSize.Width;
                    }
                    else if (HorizontalAlignment == HorizontalAlignment.Center)
                    {
                        deltaX1 = (PlacementTarget.ActualWidth / 2) - (containerSize.Width / 2);
                    }
                    else if (transformedPoint.X + containerSize.Width > mainWindowWidth && transformedPoint.X >= containerSize.Width)
                    {
                        deltaX1 = PlacementTarget.ActualWidth - containerSize.Width;
                    }

                    offset = new Vector(deltaX1, PlacementTarget.ActualHeight);
                    break;
            }

            return offset;
        }

        private void ShowFlyout()
        {
            _flyoutContentPresenter = Child;

            // NaN and values of zero or less, including the default 0, leave Child's own Width and
            // Height as they are.
            if (!Double.IsNaN(Width) && Width > 0)
            {
                _flyoutContentPresenter.Width = Width;
            }
            if (!Double.IsNaN(Height) && Height > 0)
            {
                _flyoutContentPresenter.Height = Height;
            }
            // The control's Margin is copied onto the content, and the DesiredSize measured below
            // includes it, so the offset takes the margin into account.
            _flyoutContentPresenter.Margin = Margin;

            // Measuring with unlimited space gives the content's natural size, which
            // CalculateOffset needs before anything has been arranged.
            _flyoutContentPresenter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Vector offset = CalculateOffset(_flyoutContentPresenter.DesiredSize);

            if (_flyoutAdorner == null)
            {
                _flyoutAdorner = new FlyoutAdorner(PlacementTarget, _flyoutContentPresenter, offset);
            }
            else
            {
                _flyoutAdorner.AddContent(_flyoutContentPresenter, offset);
            }

            // Handlers are attached on each opening and detached in HideFlyout, so the reused
            // adorner does not gather duplicate subscriptions across open and close cycles.
            _flyoutAdorner.IsVisibleChanged += FlyoutAdorner_IsVisibleChanged;
            _flyoutAdorner.PreviewMouseDown += FlyoutAdorner_PreviewMouseDown;
            _flyoutAdorner.PreviewKeyDown += FlyoutAdorner_PreviewKeyDown;
            _flyoutAdorner.LostKeyboardFocus += FlyoutAdorner_LostFocus;
            _flyoutAdorner.Show();
            _isExpanded = true;
        }

        private void FlyoutAdorner_PreviewMouseDown(object sender, RoutedEventArgs e)
        {
            FlyoutAdorner flyout = sender as FlyoutAdorner;
            if (flyout == null)
            {
                return;
            }

            // Focusing the adorner on a click lets a later LostKeyboardFocus fire when focus goes
            // elsewhere, and that event is what closes an AutoClose flyout.
            if (IsOpen && AutoClose)
            {
                flyout.Focus();
            }
        }

        private void FlyoutAdorner_LostFocus(object sender, RoutedEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }
            var flyout = sender as FlyoutAdorner;
            if (flyout == null)
            {
                return;
            }

            // Focus that moves to PlacementTarget or stays inside the flyout keeps it open. Any
            // other destination closes it when AutoClose is set. The close goes through IsOpen, so
            // the property and the shown state stay in step.
            bool isPlacementTargetFocused = Keyboard.FocusedElement == PlacementTarget;

            if (IsOpen && AutoClose && !isPlacementTargetFocused && !flyout.IsKeyboardFocusWithin)
            {
                IsOpen = false;
            }
        }

        private void FlyoutAdorner_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // After the adorner becomes visible and has loaded, focus moves onward from it, so
            // that key events such as Escape reach the adorner's PreviewKeyDown handler.
            if (sender != null && e.NewValue is bool && ((bool)e.NewValue))
            {
                _flyoutAdorner.Loaded += (a, b) =>
                {
                    _flyoutAdorner.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                };
            }
        }

        public void FlyoutAdorner_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Escape is acted on, and only while the flyout is open with AutoClose set; other
            // keys pass through.
            if (e.Key == Key.Escape)
            {
                if (IsOpen && AutoClose)
                {
                    IsOpen = false;
                }
            }
        }

        private void HideFlyout()
        {
            if (!_isExpanded)
                return;

            _isExpanded = false;

            // The four unsubscriptions mirror those in ShowFlyout; the adorner is kept for the
            // next opening.
            _flyoutAdorner.Hide();
            _flyoutAdorner.IsVisibleChanged -= FlyoutAdorner_IsVisibleChanged;
            _flyoutAdorner.PreviewMouseDown -= FlyoutAdorner_PreviewMouseDown;
            _flyoutAdorner.PreviewKeyDown -= FlyoutAdorner_PreviewKeyDown;
            _flyoutAdorner.LostKeyboardFocus -= FlyoutAdorner_LostFocus;
        }

        public void ReCalculateOffset()
        {
            // Callable only after ShowFlyout, because it uses the presenter and adorner directly.
            // The new offset becomes the adorner's left and top margin.
            _flyoutContentPresenter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Vector offset = CalculateOffset(_flyoutContentPresenter.DesiredSize);
            _flyoutAdorner.Margin = new Thickness(offset.X, offset.Y, 0, 0);
        }
        #endregion methods
    }
}
