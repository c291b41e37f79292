namespace DaldeLix.UX.WPF.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    /// <summary>
    /// UI Carousel panel
    /// </summary>
    /// <seealso cref="System.Windows.Controls.StackPanel" />
    public class UXCarouselPanel : StackPanel
    {
        /// <summary>
        /// selected index property
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(UXCarouselPanel), new PropertyMetadata(DefaultSelectedIndex, new PropertyChangedCallback(OnSelectedIndexPropertyChanged)));

        /// <summary>
        /// <see cref="NextItemCursorType"/> property
        /// </summary>
        public static readonly DependencyProperty NextItemCursorTypeProperty =
            DependencyProperty.Register("NextItemCursorType", typeof(Cursor), typeof(UXCarouselPanel), new PropertyMetadata(Cursors.Hand));

        /// <summary>
        /// The default selected index when we have not app data for it. Zero is for
        /// the default setting meaning visibility is expanded.
        /// </summary>
        private static readonly int DefaultSelectedIndex = 0;

        /// <summary>
        /// Space between two adjacent items
        /// </summary>
        private const int ItemMargin = 10;

        /// <summary>
        /// How much horizontal moment on visual there is for each item. It affects the effect of sliding animation for NextHint feature.
        /// </summary>
        private const double NEXT_HINT_X_MOVEMENT = 100;

        /// <summary>
        /// The distance between each item for the effect of NextHint item.
        /// </summary>
        private const double NEXT_HINT_X_LEN = 10;

        /// <summary>
        /// The animation duration for NextHint feature. Such as sliding animation and opacity animation.
        /// </summary>
        private readonly Duration _nextHintDuration = new Duration(TimeSpan.FromSeconds(0.25));

        /// <summary>
        /// Initializes a new instance of the <see cref="UXCarouselPanel"/> class.
        /// </summary>
        public UXCarouselPanel()
        {
            // Handlers and transforms are first set up on Loaded. Later measure passes set them up
            // again, so children added after loading are covered too.
            this.Loaded += this.UXCarouselPanel_Loaded;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the selected index.
        /// This property controls the items visibility collapsed or visible.
        /// For    -1: All items are collapsed
        ///         0: Show first item in expanded state.
        ///  1/2/3-n : Show selected item in expanded state.
        /// </summary>
        public int SelectedIndex
        {
            get { return (int)this.GetValue(SelectedIndexProperty); }
            set { this.SetValue(SelectedIndexProperty, value); }
        }

        /// <summary>
        /// Backing function which gets called on base class ie: DP changed
        /// </summary>
        /// <param name="depObj">dependency object</param>
        /// <param name="args">property changed argument which packages the changed object </param>
        private static void OnSelectedIndexPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            // A new index needs only a new arrange pass, because child sizes and the panel's
            // measured size do not depend on which item is selected.
            if (depObj is UXCarouselPanel panel)
            {
                panel.InvalidateArrange();
            }
        }

        /// <summary>
        /// Gets or sets the mouse screen type when move to the next item if there is
        /// </summary>
        public Cursor NextItemCursorType
        {
            get { return (Cursor)this.GetValue(NextItemCursorTypeProperty); }
            set { this.SetValue(NextItemCursorTypeProperty, value); }
        }

        /// <summary>
        /// Fired when this carousel panel is loaded from xaml file
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">routed event arguments</param>
        private void UXCarouselPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // With -1 nothing is shown, so no handlers or transforms are set up here; the next
            // measure pass still sets them up.
            if (this.SelectedIndex > -1)
            {
                this.ResetViewPort();
            }
        }

        /// <summary>
        /// Main entry to configure sliding animation and mouse events for child element.
        /// </summary>
        private void ResetViewPort()
        {
            // Each call swaps in fresh transforms, which resets any offset left by a running slide
            // animation.
            this.RenderTransform = new TranslateTransform();

            for (int i = 0; i < this.InternalChildren.Count; i++)
            {
                // Only ContentPresenter children get handlers and a transform. Other children are
                // skipped, and the slide animations cannot target them.
                if (this.GetItemAt(i) is ContentPresenter child)
                {
                    // Removing before adding keeps exactly one subscription per handler, since
                    // this runs on every measure pass.
                    child.MouseEnter -= this.PartNextItem_MouseEnter;
                    child.MouseDown -= this.PartNextItem_MouseDown;
                    child.MouseLeave -= this.PartNextItem_MouseLeave;
                    child.GotKeyboardFocus -= this.Child_GotKeyboardFocus;
                    child.MouseEnter += this.PartNextItem_MouseEnter;
                    child.MouseDown += this.PartNextItem_MouseDown;
                    child.MouseLeave += this.PartNextItem_MouseLeave;
                    // The slide animations target RenderTransform.X as a TranslateTransform, so
                    // this must be in place before any Begin call.
                    child.RenderTransform = new TranslateTransform();
                    child.GotKeyboardFocus += this.Child_GotKeyboardFocus;
                }
            }
        }

        /// <summary>
        /// Handler for <see cref="UIElement.GotKeyboardFocus"/> event for
        /// the internal children of this accordion container
        /// </summary>
        /// <param name="sender">the event origin</param>
        /// <param name="e">the event data for gaining keyboard focus event</param>
        private void Child_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            ContentPresenter item = sender as ContentPresenter;
            // GotKeyboardFocus bubbles, so focus moving into any control inside an item selects
            // that item.
            this.SelectedIndex = this.Children.IndexOf(item);
        }

        /// <summary>
        /// MouseLeave handler for the part NextItem.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">parameters</param>
        private void PartNextItem_MouseLeave(object sender, MouseEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            // The selected item has no peek offset to undo.
            if (this.Children.IndexOf(sender as ContentPresenter) == this.SelectedIndex)
            {
                return;
            }

            // Slides the hovered item back from -10 to 0 when the pointer leaves.
            GetSlideAnimation(sender as ContentPresenter, 0, -1 * NEXT_HINT_X_LEN, this._nextHintDuration).Begin();
        }

        /// <summary>
        /// Mouse down handler for the part NextItem. It changes the selected item index and causes the sliding animation.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">parameters</param>
        private void PartNextItem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            ContentPresenter item = sender as ContentPresenter;
            this.SelectedIndex = this.Children.IndexOf(item);
        }

        /// <summary>
        /// MouseEnter handler for the part NextItem.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">parameters</param>
        private void PartNextItem_MouseEnter(object sender, MouseEventArgs e)
        {
            ContentPresenter item = sender as ContentPresenter;
            // Hovering a non-selected item shows the hand cursor and nudges the item 10 to the
            // left, from 0 to -10, as a hint. The selected item gets the plain arrow. The cursor
            // is set on the panel, not on the child.
            if (this.Children.IndexOf(item) != this.SelectedIndex)
            {
                this.Cursor = this.NextItemCursorType;
                GetSlideAnimation(sender as ContentPresenter, -1 * NEXT_HINT_X_LEN, 0, this._nextHintDuration).Begin();
            }
            else
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Get an child item at the specified index.
        /// </summary>
        /// <param name="index">the position of item.</param>
        /// <returns>the object</returns>
        private object GetItemAt(int index)
        {
            // Returns null for an out-of-range index rather than throwing.
            return index >= 0 && index < this.Children.Count ? this.Children[index] : null;
        }

        /// <summary>
        /// Performs measurement override of the content and the accordion container.
        /// </summary>
        /// <param name="constraint">Constraint for the measure.</param>
        /// <returns><see cref="Size"/> of last measured areas.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Children overlap at the origin rather than stacking, so the panel needs only the
            // widest width and the tallest height among them.
            Size totalSize = default(Size);

            // Ask all the child items to measure itself.
            foreach (UIElement child in this.InternalChildren)
            {
                child.Measure(constraint);
                Size childSize = child.DesiredSize;
                if (childSize.Width > totalSize.Width)
                {
                    totalSize.Width = childSize.Width;
                }

                if (childSize.Height > totalSize.Height)
                {
                    totalSize.Height = childSize.Height;
                }
            }

            // If 2nd level menu,
            // Each item will display a collapsed/hidden item next to its actual screen space to hint it's possible to open it
            if (this.InternalChildren.Count > 1)
            {
                // An explicit Width wider than the widest child is kept; otherwise the width is
                // doubled to leave room for the peeked item. An unset Width is NaN, which fails
                // this comparison, so a widest child of 300 gives 600.
                if (totalSize.Width < this.Width)
                {
                    totalSize.Width = this.Width;
                }
                else
                {
                    totalSize.Width += (totalSize.Width);
                }
            }

            // Runs on every measure so that children added since Loaded also get handlers and a
            // transform.
            this.ResetViewPort();
            return totalSize;
        }

        /// <summary>
        /// Arranges the contents of the accordion container.
        /// Called after the <see cref="MeasureOverride(Size)"/>.
        /// </summary>
        /// <param name="arrangeSize">Size that is allotted to the accordion container.</param>
        /// <returns><see cref="Size"/> of the last area used.</returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // For -1 or an index past the last child, every child is arranged to zero size.
            if (this.SelectedIndex >= this.InternalChildren.Count || this.SelectedIndex < 0)
            {
                foreach (UIElement child in this.InternalChildren)
                {
                    child.Arrange(default(Rect));
                }

                return arrangeSize;
            }

            Size desiredSize;

            // init
            foreach (UIElement child in this.InternalChildren)
            {
                // A zero-size arrange hides every child; only those arranged again below become
                // visible.
                child.Arrange(default(Rect));
            }

            // Let the selected child occupy its natural space.
            desiredSize = this.ArrangeSelectedElement();

            // in case current 2nd leve menu is only item
            // Suppose we have three panels stacked, AdvOutputsMenu, OutputPort1BladeMenu and OutputtPort1MultiDisplayMenu
            // Selected panel is OutputPort1BladeMenu.
            // We need to display collapsed OutputtPort1MultiDisplayMenu child item
            if (this.InternalChildren.Count == 1)
            {
                // A single child has nothing to peek at.
                return arrangeSize;
            }

            // Next expanded child item on the right
            int nextIndex = 0;
            // When the last item is selected, the peek wraps around to the first child.
            if (this.SelectedIndex + 1 < this.InternalChildren.Count)
            {
                nextIndex = this.SelectedIndex + 1;
            }

            // Arrange other child items
            arrangeSize = this.UpdateOtherElements(arrangeSize, desiredSize, nextIndex);
            return arrangeSize;
        }

        /// <summary>
        /// Arranges the selected child.
        /// </summary>
        /// <returns>
        /// Size of the occupied area.
        /// </returns>
        private Size ArrangeSelectedElement()
        {
            // Let the selected child (if present) occupy its natural space.
            UIElement selected = this.InternalChildren[this.SelectedIndex];
            if (selected is ContentPresenter)
            {
                Size desiredSize = selected.DesiredSize;
                selected.Arrange(new Rect(0, 0, desiredSize.Width, desiredSize.Height));

                // Slides the selected item in from x 100 to 0.
                GetSlideAnimation(selected, 0, NEXT_HINT_X_MOVEMENT, this._nextHintDuration).Begin();
                return desiredSize;
            }

            // A selection that is not a ContentPresenter takes no space, so the peeked items start
            // at the left edge.
            return new Size(0, 0);
        }

        /// <summary>
        /// Updates positions of other child items to allocate empty space for selected item
        /// </summary>
        /// <param name="arrangeSize">Size of the arrange space available, ie panel</param>
        /// <param name="desiredSize">Size of the desired width consumed by item</param>
        /// <param name="nextIndex">Location of the item</param>
        /// <returns>Successfully arranged items size</returns>
        private Size UpdateOtherElements(Size arrangeSize, Size desiredSize, int nextIndex)
        {
            // Walks forward from the item after the selection, wrapping past the end, and stops on
            // reaching the selection again. With three children and index 1 selected, the order is
            // 2 and then 0.
            double totalOccupiedSpace = desiredSize.Width;
            int index = nextIndex;
            while (index < this.InternalChildren.Count)
            {
                if (index == this.SelectedIndex)
                {
                    break;
                }

                UIElement child = this.InternalChildren[index];
                if (child != null)
                {
                    // Each peeked item starts 10 to the right of the space used so far: a selected
                    // item 300 wide puts the next one at x 310.
                    if (totalOccupiedSpace < arrangeSize.Width)
                    {
                        // offset for the next hint item presentation,
                        // assume x position is from "totalOccupiedSpace" to "totalOccupiedSpace + NEXT_HINT_X_LEN".
                        child.Arrange(new Rect(totalOccupiedSpace + NEXT_HINT_X_LEN, 0, child.DesiredSize.Width, child.DesiredSize.Height));
                    }
                    else
                    {
                        // clip the rectangle of next item
                        double width = totalOccupiedSpace - arrangeSize.Width;
                        // The first item that starts at or past the panel width is the last one
                        // arranged, and the loop ends here.
                        child.Arrange(new Rect(totalOccupiedSpace + NEXT_HINT_X_LEN, 0, width, child.DesiredSize.Height));
                        break;
                    }

                    // Every peeked ContentPresenter slides in from x 100 to 0 together with the selected one.
                    if (child is ContentPresenter)
                    {
                        GetSlideAnimation(child, 0, NEXT_HINT_X_MOVEMENT, this._nextHintDuration).Begin();
                    }
                    totalOccupiedSpace += child.DesiredSize.Width;
                    if (index + 1 == this.InternalChildren.Count)
                    {
                        index = 0;
                    }
                    else
                    {
                        index++;
                    }
                }
            }

            return arrangeSize;
        }

        /// <summary>
        /// Gets the translation transition animation..
        /// </summary>
        /// <param name="target">the target object</param>
        /// <param name="to">Target position.</param>
        /// <param name="from">Start position.</param>
        /// <param name="duration">Animation durartion.</param>
        /// <returns>Storyboard for the animation.</returns>
        private static Storyboard GetSlideAnimation(DependencyObject target, double to, double from, Duration duration)
        {
            Storyboard storyboard = new Storyboard();
            TimelineGroup children = storyboard;

            // The arguments go to the helper as from and then to, the reverse of this method's
            // parameter order. The path requires each child's RenderTransform to be a
            // TranslateTransform.
            children.Children.Add(global::Controls.WPF.Utilities.Animation.CreateDoubleAnimation(target, "(FrameworkElement.RenderTransform).(TranslateTransform.X)", from, to, TimeSpan.Zero, duration.TimeSpan, new CubicEase() { EasingMode = EasingMode.EaseInOut }));
            return storyboard;
        }
    }
}
