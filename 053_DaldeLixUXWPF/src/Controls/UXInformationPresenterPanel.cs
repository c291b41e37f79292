using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Internal class to control the sliding animations of the screen.
    /// </summary>
    internal class UXInformationPresenterPanel : System.Windows.Controls.StackPanel
    {
        #region Private Constants

        /// <summary>
        /// Default Selected Index.
        /// </summary>
        private const int DefaultSelectedIndex = 0;

        /// <summary>
        /// Next Hint X Movement.
        /// </summary>
        private const double NextHintXMovement = 100;

        /// <summary>
        /// Transition Time.
        /// </summary>
        private const double TransitionTime = 0.36;

        #endregion
        #region Public Members

        /// <summary>
        /// Selected Item Dependency Property.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex",
            typeof (int), typeof (UXInformationPresenterPanel), new PropertyMetadata(DefaultSelectedIndex,
              (depObj, args) => ((UXInformationPresenterPanel)depObj)?.OnSelectedIndexPropertyChanged(depObj, args)));
        #endregion

        #region Public Methods

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);

            set => SetValue(SelectedIndexProperty, value);
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Duration of the animation of the next hint element.
        /// </summary>
        private readonly Duration _nextHintDuration = new Duration(TimeSpan.FromSeconds(TransitionTime));

        #endregion
        #region Public Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public UXInformationPresenterPanel()
        {
            Loaded += UXInformationPresenterPanel_Loaded;
        }

        /// <summary>
        /// Callback for the change in selected index.
        /// </summary>
        /// <param name="depObj">Dependency object on which change is applied.</param>
        /// <param name="args">Event arguments of the change event.</param>
        private void OnSelectedIndexPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            ResetViewPort();

            if (depObj is UXInformationPresenterPanel panel)
            {
                panel.InvalidateArrange();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Inkoke once the layout is loaded.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void UXInformationPresenterPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // With the default of 0 this skips only negative indexes. ResetViewPort also ignores
            // those.
            if (SelectedIndex <= DefaultSelectedIndex - 1)
            {
                return;
            }

            ResetViewPort();
        }

        /// <summary> 
        /// Reset positions of the items so the selected item is at 0,0. 
        /// </summary>
        private void ResetViewPort()
        {
            // An index past either end leaves every child's transform and visibility as it was.
            // This happens, for example, before the children have been generated.
            if (SelectedIndex >= InternalChildren.Count || SelectedIndex < 0)
            {
                return;
            }

            // All content presenters share one new TranslateTransform, so a slide animation moves
            // every page by the same X offset.
            RenderTransform = new TranslateTransform(); 

            for (int i = 0; i < InternalChildren.Count; i++)
            {
                if (GetItemAt(i) is System.Windows.Controls.ContentPresenter item)
                {
                    item.RenderTransform = RenderTransform; 
                    // Hidden, unlike Collapsed, keeps the element in layout. Only the selected
                    // child is made visible below.
                    item.Visibility = Visibility.Hidden;
                }
            }

            UIElement currentElement = InternalChildren[SelectedIndex];
            if (currentElement != null)
            {
                currentElement.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Returns the item at a given index.
        /// </summary>
        /// <param name="index">Location of the element to retrieve.</param>
        /// <returns>Element or null if index is not valid.</returns>
        private object GetItemAt(int index)
        {
            if (index < 0 || index >= Children.Count)
            {
                return null;
            }

            return Children[index];
        }

        /// <summary>
        /// Create an animation for sliding in and out. 
        /// </summary>
        /// <param name="target">Target for animation.</param>
        /// <param name="to">Ending X coordinate.</param>
        /// <param name="from">Starting X coordinate.</param>
        /// <param name="duration">Duration of animation.</param>
        private static Storyboard GetSlideAnimation(DependencyObject target, double to, double from, Duration duration)
        {
            Storyboard storyboard = new Storyboard();

            AnimationTimeline animation = global::Controls.WPF.Utilities.Animation.CreateDoubleAnimation(
                            target,
                            "(FrameworkElement.RenderTransform).(TranslateTransform.X)",
                            from, to, TimeSpan.Zero, duration.TimeSpan, new CubicEase { EasingMode = EasingMode.EaseInOut });

            storyboard.Children.Add(animation);

            return storyboard;
        }

        /// <summary>
        /// Called to measure a control.
        /// </summary>
        /// <param name="constraint">Space that this panel should try to fit into.</param>
        /// <returns>Desired size for the panel.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            Size maxDesiredSize = new Size();
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(constraint);

                Size desiredSize = child.DesiredSize;
                if (desiredSize.Width > maxDesiredSize.Width)
                {
                    maxDesiredSize.Width = desiredSize.Width;
                }

                if (desiredSize.Height > maxDesiredSize.Height)
                {
                    maxDesiredSize.Height = desiredSize.Height;
                }
            }

            // This is called on every measure pass, so visibility is reapplied after the children
            // change even when the index does not.
            ResetViewPort();

            return maxDesiredSize;
        }

        /// <summary>
        /// Called to arrange and size a control.
        /// </summary>
        /// <param name="arrangeSize">Size that this panel should use to arrange and layout its child elements.</param>
        /// <returns>The size that this panel actually used to arrange its children.</returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // An index out of range skips arranging, so no child is positioned and no slide is
            // started.
            if (SelectedIndex >= InternalChildren.Count || SelectedIndex < 0)
            {
                return arrangeSize;
            }

            foreach (UIElement child in InternalChildren)
            {
                // Arranging a child into an empty rect gives it zero size at the origin. Only the
                // selected child gets real bounds.
                child.Arrange(new Rect());
            }

            ArrangeSelectedElement();

            return arrangeSize;
        }

        /// <summary>
        /// Panel arrange.
        /// </summary>
        private void ArrangeSelectedElement()
        {
            UIElement element = InternalChildren[SelectedIndex];
            Size elementSize = element.DesiredSize;
            element.Arrange(new Rect(0, 0, elementSize.Width, elementSize.Height));
            // The selected page slides from X = 100 to 0 over 0.36 seconds with cubic ease-in-out.
            // This replays on every arrange pass, not only when the index changes.
            Storyboard slidingStoryBoard = GetSlideAnimation(element, 0, NextHintXMovement, _nextHintDuration);
            slidingStoryBoard.Begin();
        }

        #endregion

    }
}
