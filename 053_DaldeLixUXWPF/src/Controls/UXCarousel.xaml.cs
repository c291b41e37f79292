/*
 * Runs an auto-advancing carousel in which a DispatcherTimer steps an item index and a separate
 * indicator index, and a list of at most ten indicator buttons shows the current position.
 * PrepareCarouselElements counts the ItemsSource and rebuilds the Indicators buttons whenever the
 * source, or the contents of an observable source, changes. Each timer tick or indicator selection
 * updates indicatorIndex and itemIndex and then calls UpdateUI, which selects the matching button
 * in the ListBox found in the visual tree and writes SelectedIndex. SelectedIndex flows into
 * IndicatorSelectedIndex, which keeps both the raw value and its remainder modulo
 * MaxIndicatorCount, so clicks on shared buttons can be mapped back to items. Mouse and focus
 * handlers pause the timer while the user is over or inside the indicators or the items, and
 * Dispose detaches the timer.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using DaldeLix.UX.WPF.Controls.WPF;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// UXCarousel.xaml 的交互逻辑
    /// </summary>
    public partial class UXCarousel : ItemsControl, IDisposable
    {
        #region Fields

        /// <summary>
        /// Starting position, and the default for both SelectedIndex and IndicatorSelectedIndex.
        /// </summary>
        private static readonly int DefaultSelectedIndex = 0;
        private static readonly int DefaultIndicatorWidth = 3;
        private static readonly int DefaultIndicatorHeight = 3;
        /// <summary>
        /// Seconds between automatic advances; the constructor also applies it directly to the
        /// timer.
        /// </summary>
        private static readonly int DefaultTimeInterval = 3;
        /// <summary>
        /// A single static lock, shared by every carousel instance, around the stop, retime and
        /// start sequence in OnTimeIntervalChanged.
        /// </summary>
        private static readonly object DefaultLock = new object();

        /// <summary>
        /// Upper bound on indicator buttons. With more items than this, indicator positions are
        /// reused, and IndicatorSelectedIndex and AdjustCarouselElement work modulo this value.
        /// </summary>
        private int MaxIndicatorCount = 10;
        /// <summary>
        /// Fetched again from the visual tree on every UpdateUI call, so it is null until a
        /// template containing a ListBox has been applied.
        /// </summary>
        private ListBox indicatorList;
        /// <summary>
        /// Number of ItemsSource entries, found by enumeration in PrepareCarouselElements;
        /// itemIndex wraps at this value.
        /// </summary>
        private int carouselItemCount;

        #endregion Fields

        #region Private Vars

        /// <summary>
        /// Position of the highlighted indicator button, from 0 to Indicators.Count - 1.
        /// </summary>
        private int indicatorIndex = 0;
        /// <summary>
        /// Position of the current item, from 0 to carouselItemCount - 1. It can differ from
        /// indicatorIndex when there are more items than buttons.
        /// </summary>
        private int itemIndex = 0;
        /// <summary>
        /// Ticks on the UI thread, so TimerTick and UpdateUI can touch controls directly.
        /// </summary>
        private DispatcherTimer _timer = new DispatcherTimer();
        /// <summary>
        /// Unreduced value last written through the IndicatorSelectedIndex setter, which is the
        /// last SelectedIndex. AdjustCarouselElement uses it to tell which block of
        /// MaxIndicatorCount items the carousel is in.
        /// </summary>
        private int indicatorValueAbsolute = 0;

        /// <summary>
        /// Set by Dispose so that its cleanup runs only once.
        /// </summary>
        private bool disposedValue = false;

        #endregion Private Vars

        #region TimeInterval property

        public static readonly DependencyProperty TimeIntervalProperty =
         DependencyProperty.Register("TimeInterval", typeof(int),
           typeof(UXCarousel), new PropertyMetadata(DefaultTimeInterval, new PropertyChangedCallback(OnTimeIntervalChanged)));

        /// <summary>
        /// Whole seconds between ticks; for example, 5 makes the timer tick every 5 seconds.
        /// </summary>
        public int TimeInterval
        {
            get { return (int)GetValue(TimeIntervalProperty); }
            set { SetValue(TimeIntervalProperty, value); }
        }

        /// <summary>
        /// Stopping the timer, changing its interval and starting it again puts the next tick a
        /// full new interval away.
        /// </summary>
        private static void OnTimeIntervalChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {

            UXCarousel carousel = depObj as UXCarousel;
            if (carousel?._timer == null)
            {
                return;
            }
            lock (DefaultLock)
            {
                carousel._timer.Stop();
                var timeInterval = (int)args.NewValue;
                carousel._timer.Interval = TimeSpan.FromSeconds(timeInterval);
                carousel._timer.Start();
            }
        }

        #endregion TimeInterval property


        #region IsEnable property

        public static readonly DependencyProperty IsEnabledProperty =
             DependencyProperty.Register("IsEnabled", typeof(bool),
             typeof(UXCarousel), new PropertyMetadata(true, new PropertyChangedCallback(OnEnabledChanged)));

        /// <summary>
        /// Here it only drives the auto-advance timer: true starts it and false stops it.
        /// </summary>
        public bool IsEnabled
        {
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }

        private static void OnEnabledChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {

            if (depObj == null)
            {
                return;
            }

            UXCarousel carousel = (UXCarousel)depObj;
            if ((bool)args.NewValue == true)
            {
                carousel._timer.Start();
            }
            else
            {
                carousel._timer.Stop();
            }

        }
        #endregion IsEnable property

        #region IndicatorSpan property

        public static readonly DependencyProperty IndicatorSpanProperty =
             DependencyProperty.Register("IndicatorSpan", typeof(int),
             typeof(UXCarousel), new PropertyMetadata(1));

        /// <summary>
        /// Set to 1 or 2 by OnIndicatorDisplayModeChanged, with a default of 1.
        /// </summary>
        public int IndicatorSpan
        {
            get { return (int)GetValue(IndicatorSpanProperty); }
            set { SetValue(IndicatorSpanProperty, value); }
        }
        #endregion

        #region IndicatorDisplayMode

        public static readonly DependencyProperty IndicatorDisplayModeProperty =
             DependencyProperty.Register("IndicatorDisplayMode", typeof(IndicatorDisplayMode),
             typeof(UXCarousel), new PropertyMetadata(IndicatorDisplayMode.Out, new PropertyChangedCallback(OnIndicatorDisplayModeChanged)));
        public IndicatorDisplayMode IndicatorDisplayMode
        {
            get { return (IndicatorDisplayMode)GetValue(IndicatorDisplayModeProperty); }
            set { SetValue(IndicatorDisplayModeProperty, value); }
        }

        /// <summary>
        /// Maps Out to a span of 1 and every other mode to 2.
        /// </summary>
        private static void OnIndicatorDisplayModeChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {

            if (depObj == null)
            {
                return;
            }
            UXCarousel uxcarousel = (UXCarousel)depObj;
            uxcarousel.IndicatorSpan = (IndicatorDisplayMode)args.NewValue == IndicatorDisplayMode.Out ? 1 : 2;
        }
        #endregion


        #region Indicators

        public static readonly DependencyProperty IndicatorsProperty =
             DependencyProperty.Register("Indicators", typeof(ObservableCollection<Button>),
             typeof(UXCarousel));

        /// <summary>
        /// PrepareCarouselElements replaces this with a new collection each time it runs, holding
        /// one button per indicator position.
        /// </summary>
        public ObservableCollection<Button> Indicators
        {
            get { return (ObservableCollection<Button>)GetValue(IndicatorsProperty); }
            set { SetValue(IndicatorsProperty, value); }
        }
        #endregion

        #region IndicatorItemStyle property

        public static readonly DependencyProperty IndicatorItemStyleProperty =
             DependencyProperty.Register("IndicatorItemStyle", typeof(Style),
             typeof(UXCarousel));

        public Style IndicatorItemStyle
        {
            get { return (Style)GetValue(IndicatorItemStyleProperty); }
            set { SetValue(IndicatorItemStyleProperty, value); }
        }
        #endregion

        #region IndicatorOrientation property

        public static readonly DependencyProperty IndicatorOrientationProperty =
            DependencyProperty.Register("IndicatorOrientation", typeof(IndicatorOrientationType),
            typeof(UXCarousel), new PropertyMetadata(IndicatorOrientationType.Bottom, new PropertyChangedCallback(OnIndicatorOrientationChanged)));

        public IndicatorOrientationType IndicatorOrientation
        {
            get { return (IndicatorOrientationType)GetValue(IndicatorOrientationProperty); }
            set { SetValue(IndicatorOrientationProperty, value); }
        }

        /// <summary>
        /// Returns without changing the sizes or the template while Indicators is still null, which
        /// is the case until an ItemsSource has been prepared.
        /// </summary>
        private static void OnIndicatorOrientationChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            UXCarousel carousel = (depObj as UXCarousel);

            if (carousel?.Indicators == null)
            {
                return;
            }

            carousel.UpdateIndicators(args.NewValue);
        }

        /// <summary>
        /// First sizes each button for the new side, then swaps the control template by resource
        /// key. For Left and Right the values are crossed: with IndicatorWidth 20 and
        /// IndicatorHeight 3, a button becomes 3 wide and 20 tall, turning a horizontal bar into a
        /// vertical one.
        /// </summary>
        private void UpdateIndicators(object newValue)
        {
            if (newValue is IndicatorOrientationType)
            {
                switch ((IndicatorOrientationType)newValue)
                {
                    case IndicatorOrientationType.Left:
                    case IndicatorOrientationType.Right:
                        foreach (var button in Indicators)
                        {
                            button.Height = IndicatorWidth;
                            button.Width = IndicatorHeight;
                        }
                        break;
                    case IndicatorOrientationType.Bottom:
                    case IndicatorOrientationType.Top:
                        foreach (var button in Indicators)
                        {
                            button.Width = IndicatorWidth;
                            button.Height = IndicatorHeight;
                        }
                        break;
                }
            }

            if (newValue is IndicatorOrientationType)
            {
                // Replacing Template rebuilds the visual tree. UpdateUI looks up the ListBox again
                // on every call, so it picks up the list in the new tree.
                switch ((IndicatorOrientationType)newValue)
                {
                    case IndicatorOrientationType.Left:
                        this.Template = (ControlTemplate)TryFindResource("leftIndicatorTemplate");
                        break;
                    case IndicatorOrientationType.Top:
                        this.Template = (ControlTemplate)TryFindResource("topIndicatorTemplate");
                        break;
                    case IndicatorOrientationType.Right:
                        this.Template = (ControlTemplate)TryFindResource("rightIndicatorTemplate");
                        break;
                    case IndicatorOrientationType.Bottom:
                        this.Template = (ControlTemplate)TryFindResource("bottomIndicatorTemplate");
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion IndicatorOrientationProperty

        #region IndicatorWidth property

        public static readonly DependencyProperty IndicatorWidthProperty =
                DependencyProperty.Register("IndicatorWidth", typeof(int), typeof(UXCarousel), new PropertyMetadata(DefaultIndicatorWidth));

        public int IndicatorWidth
        {
            get { return (int)GetValue(IndicatorWidthProperty); }
            set { SetValue(IndicatorWidthProperty, value); }
        }

        #endregion IndicatorWidth property

        #region IndicatorHeight property

        public static readonly DependencyProperty IndicatorHeightProperty =
                DependencyProperty.Register("IndicatorHeight", typeof(int), typeof(UXCarousel), new PropertyMetadata(DefaultIndicatorHeight));

        public int IndicatorHeight
        {
            get { return (int)GetValue(IndicatorHeightProperty); }
            set { SetValue(IndicatorHeightProperty, value); }
        }

        #endregion IndicatorHeight property

        #region SelectedIndex property

        public static readonly DependencyProperty SelectedIndexProperty =
             DependencyProperty.Register("SelectedIndex", typeof(int),
             typeof(UXCarousel), new PropertyMetadata(DefaultSelectedIndex, new PropertyChangedCallback(OnSelectedIndexChanged)));

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        /// <summary>
        /// Passes every new SelectedIndex to IndicatorSelectedIndex through its CLR setter, and
        /// this is what keeps indicatorValueAbsolute current.
        /// </summary>
        private static void OnSelectedIndexChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs arg)
        {
            UXCarousel carousel = depObj as UXCarousel;
            if (carousel != null)
            {
                carousel.IndicatorSelectedIndex = (int)arg.NewValue;
            }
        }

        public static readonly DependencyProperty IndicatorSelectedIndexProperty = DependencyProperty.Register(
    "IndicatorSelectedIndex", typeof(int),
    typeof(UXCarousel), new PropertyMetadata(DefaultSelectedIndex));

        /// <summary>
        /// For example, SelectedIndex 13 stores 13 in indicatorValueAbsolute and 3 in the
        /// dependency property.
        /// </summary>
        public int IndicatorSelectedIndex
        {
            get { return (int)GetValue(IndicatorSelectedIndexProperty); }
            // Bindings and styles set the dependency property directly and bypass this setter.
            // Only code assignments, such as the one in OnSelectedIndexChanged, update
            // indicatorValueAbsolute and reduce the value.
            set
            {
                indicatorValueAbsolute = value;
                SetValue(IndicatorSelectedIndexProperty, value % MaxIndicatorCount);
            }
        }

        #endregion SelectedIndex property

        #region Methods

        /// <summary>
        /// The default template is the bottom one, which matches the IndicatorOrientation default.
        /// The timer is configured here but not started; PrepareCarouselElements and several
        /// handlers start it.
        /// </summary>
        public UXCarousel()
        {
            InitializeComponent();
            _timer.Tick += new EventHandler(TimerTick);
            _timer.Interval = TimeSpan.FromSeconds(DefaultTimeInterval);

            this.Template = (ControlTemplate)TryFindResource("bottomIndicatorTemplate");
        }

        #endregion Methods


        #region Override Events

        /// <summary>
        /// Rebuilds the indicators first. It then moves the collection-change subscription from the
        /// old source to the new one, so edits to an observable source also trigger a rebuild.
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            PrepareCarouselElements();
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= UXCarousel_CollectionChanged;
            }
            if (ItemsSource is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += UXCarousel_CollectionChanged;
            }
        }

        #endregion

        #region Event Handers

        /// <summary>
        /// After the rebuild, the panel named partItemPanel in the current template is asked to
        /// arrange again so that it lays out the changed items.
        /// </summary>
        private void UXCarousel_CollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            PrepareCarouselElements();
            var carouselPanel = this.Template.FindName("partItemPanel", this) as UXCarouselPanel;
            carouselPanel?.InvalidateArrange();
        }

        private void PrepareCarouselElements()
        {
            // A null source leaves the previous item count and buttons in place.
            if (ItemsSource == null)
            {
                return;
            }

            carouselItemCount = 0;
            // IEnumerable offers no Count, so the items are counted by walking the sequence.
            foreach (var item in ItemsSource)
            {
                carouselItemCount++;
            }

            Indicators = new ObservableCollection<Button>();

            // The button count is capped: 25 items give 10 buttons, while 4 items give 4.
            // indicatorIndex and itemIndex are not reset here; UpdateUI clamps indicatorIndex if
            // the new list is shorter.
            int btnCount = carouselItemCount > MaxIndicatorCount ? MaxIndicatorCount : carouselItemCount;

            for (int i = 0; i < btnCount; i++)
            {
                Button btn = new Button
                {
                    IsTabStop = false,
                };
                Indicators.Add(btn);
            }
            _timer.Start();

        }

        /// <summary>
        /// The indicatorList mouse and focus handlers pause auto-advance while the pointer is over
        /// the list or focus is inside it, and resume it when the pointer or focus leaves.
        /// </summary>
        private void indicatorList_MouseEnter(object sender, MouseEventArgs args)
        {
            _timer?.Stop();
        }

        private void indicatorList_MouseLeave(object sender, MouseEventArgs args)
        {
            _timer?.Start();
        }

        private void indicatorList_GotFocus(object sender, RoutedEventArgs e)
        {
            _timer?.Stop();
        }

        private void indicatorList_LostFocus(object sender, RoutedEventArgs e)
        {
            _timer?.Start();
        }

        /// <summary>
        ///  Occurs when the items panel receives mouse focus.
        /// </summary>
        /// <param name="sender">The events source.</param>
        /// <param name="args">Routed event raised by the element.</param>
        private void itemsPresenter_MouseEnter(object sender, MouseEventArgs args)
        {
            _timer?.Stop();
        }

        /// <summary>
        /// Occurs when the items panel loses mouse focus.
        /// </summary>
        /// <param name="sender">The events source.</param>
        /// <param name="args">Routed event raised by the element.</param>
        private void itemsPresenter_MouseLeave(object sender, MouseEventArgs args)
        {
            _timer?.Start();
        }

        /// <summary>
        /// Timer event handler
        /// </summary>
        private void TimerTick(object sender, EventArgs args)
        {
            // The timer can be started before PrepareCarouselElements has created Indicators.
            if (Indicators == null)
            {
                return;
            }
            // Each index wraps at its own limit: indicatorIndex at Indicators.Count and itemIndex
            // at carouselItemCount. With 12 items and 10 buttons, the tick after item 9 moves the
            // indicator to 0 and the item to 10. A negative value resets to 0.
            if (indicatorIndex < 0 || (indicatorIndex + 1) >= Indicators.Count)
            {
                indicatorIndex = 0;
            }
            else
            {
                indicatorIndex++;
            }

            if (itemIndex < 0 || (itemIndex + 1) >= carouselItemCount)
            {
                itemIndex = 0;
            }
            else
            {
                itemIndex++;
            }
            UpdateUI();
        }

        /// <summary>
        /// IndicatorList selection changed event handler
        /// </summary>
        private void indicatorList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listBox = sender as ListBox;

            // An out-of-range index such as -1, which a cleared selection reports, leaves both
            // indices unchanged but still calls UpdateUI.
            if (listBox.SelectedIndex >= 0 && listBox.SelectedIndex < Indicators.Count)
            {
                // When every item has its own button, both indices simply take the clicked
                // position.
                if (carouselItemCount == Indicators.Count)
                {
                    indicatorIndex = itemIndex = listBox.SelectedIndex;
                }
                else if (listBox.SelectedIndex != indicatorIndex)
                {
                    // A selection equal to indicatorIndex, such as the one UpdateUI makes itself,
                    // needs no remapping. Any other click on a shared button is converted to an
                    // item here.
                    AdjustCarouselElement(listBox.SelectedIndex, indicatorIndex);
                }
            }

            UpdateUI();
        }
        #endregion Event Handers

        #region Helpers
        /// <summary>
        /// Converts a click on indicator newItemValue, made while the highlight sits at
        /// oldIndicatorValue, into a new itemIndex. It shifts itemIndex by the same distance the
        /// highlight moves. Both arguments must lie within 0 to carouselItemCount - 1, or nothing
        /// changes.
        /// </summary>
        private void AdjustCarouselElement(int newItemValue, int oldIndicatorValue)
        {

            if (newItemValue < 0 || newItemValue >= carouselItemCount)
            {
                return;
            }

            if (oldIndicatorValue < 0 || oldIndicatorValue >= carouselItemCount)
            {
                return;
            }

            // This handles a click on indicator 0 while the last SelectedIndex is a multiple of
            // MaxIndicatorCount. At 0 both indices simply reset. Otherwise the absolute value, for
            // example 20, replaces the click so that the forward branch measures from it, and the
            // final modulo brings the indicator back to 0.
            if (((indicatorValueAbsolute - newItemValue) % MaxIndicatorCount == 0) && newItemValue == 0)
            {
                if (indicatorValueAbsolute == 0)
                {
                    indicatorIndex = 0;
                    itemIndex = 0;
                    return;
                }
                newItemValue = indicatorValueAbsolute;
            }

            int changedItemIndex;
            if (newItemValue < oldIndicatorValue)
            {
                // Example with 25 items, itemIndex 12, the highlight at 2 and a click on 0: the
                // result is 12 - 2 = 10. A negative result wraps from the end, so -2 becomes 23.
                changedItemIndex = itemIndex - (oldIndicatorValue - newItemValue);

                if (changedItemIndex < 0)
                {
                    changedItemIndex = carouselItemCount + changedItemIndex;
                }
            }
            else
            {
                // Example with itemIndex 12, the highlight at 2 and a click on 7: the result is 12
                // + 5 = 17. Going past the last item, as with 22 + 5 = 27 for 25 items, restarts
                // both indices at 0 instead of wrapping.
                changedItemIndex = itemIndex + (newItemValue - oldIndicatorValue) % MaxIndicatorCount;
                if (changedItemIndex >= carouselItemCount)
                {
                    newItemValue = 0;
                    changedItemIndex = 0;
                }
            }

            // The reduction keeps indicatorIndex within the button range even when newItemValue
            // came from indicatorValueAbsolute.
            indicatorIndex = newItemValue % MaxIndicatorCount;
            itemIndex = changedItemIndex;
        }

        /// <summary>
        /// Applies indicatorIndex and itemIndex to the screen. Writing SelectedIndex last runs
        /// OnSelectedIndexChanged, which refreshes indicatorValueAbsolute for the next
        /// AdjustCarouselElement call.
        /// </summary>
        private void UpdateUI()
        {
            indicatorList = DaldeLix.UX.WPF.Controls.WPF.Utilities.Utilities.GetVisualChild<ListBox>(this);
            if (indicatorList == null)
            {
                return;
            }
            // Makes WPF query the CanExecute state of commands again, so any command bound in the
            // template reflects the new position.
            CommandManager.InvalidateRequerySuggested();
            if (indicatorList.Items.Count <= 0)
            {
                return;
            }

            // Clamps the index after Indicators was rebuilt shorter, for example when the source
            // shrinks from 10 items to 4 while the index is 7.
            if (indicatorIndex >= Indicators.Count)
            {
                indicatorIndex = 0;
            }
            // Scrolling first brings the chosen button into view in the list before it is
            // selected.
            indicatorList.ScrollIntoView(Indicators[indicatorIndex]);
            indicatorList.SelectedItem = Indicators[indicatorIndex];
            SelectedIndex = itemIndex;
        }

        #endregion

        #region NextItemCursor property

        public static readonly DependencyProperty NextItemCursorProperty =
             DependencyProperty.Register("NextItemCursor", typeof(Cursor),
                typeof(UXCarouselPanel), new PropertyMetadata(Cursors.Hand));

        public Cursor NextItemCursor
        {
            get { return (Cursor)GetValue(NextItemCursorProperty); }
            set { SetValue(NextItemCursorProperty, value); }
        }
        #endregion NextItemCursor property

        #region IndicatorVisibility property

        public static readonly DependencyProperty IndicatorVisibilityProperty =
            DependencyProperty.Register("IndicatorVisibility", typeof(Visibility),
                typeof(UXCarousel), new PropertyMetadata(Visibility.Visible));

        public Visibility IndicatorVisibility
        {
            get { return (Visibility)GetValue(IndicatorVisibilityProperty); }
            set { SetValue(IndicatorVisibilityProperty, value); }
        }

        #endregion IndicatorVisibility property


        /// <summary>
        /// Stops the timer and unhooks TimerTick. A running DispatcherTimer is referenced by its
        /// Dispatcher, so if it were left started it would keep calling into this control.
        /// disposedValue turns later calls into no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (_timer != null)
                    {
                        _timer.Stop();
                        _timer.Tick -= TimerTick;
                    }
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Pauses auto-advance while the items panel has keyboard focus and resumes it when focus
        /// leaves.
        /// </summary>
        private void partItemPanel_GotFocus(object sender, RoutedEventArgs e)
        {
            _timer?.Stop();
        }

        private void partItemPanel_LostFocus(object sender, RoutedEventArgs e)
        {
            _timer?.Start();
        }
    }
}
