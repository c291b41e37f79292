namespace DaldeLix.UX.WPF.Dialogs.WPF
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using DaldeLix.UX.WPF.Controls;

    /// <summary>
    /// Popup display a message inside a pop-up box.
    /// </summary>
    [TemplatePart(Name = "PART_OuterBorder", Type = typeof(Border))]
    [TemplatePart(Name = "PART_Masthead", Type = typeof(UXMasthead))]
    public partial class UXPopup : UXWindow, IUXPopup, IDisposable
    {
        /// <summary>
        /// Cornor Radius
        /// </summary>
        private static readonly double DefaultCornerRadiusValue = 4d;

        /// <summary>
        /// Timespan Animation Time
        /// </summary>
        private const double FadingTime = 0.5;

        /// <summary>
        /// App bar message registering a new app bar
        /// </summary>
        private const int AbmNew = 0;

        /// <summary>
        /// App bar message removing an app bar
        /// </summary>
        private const int AbmRemove = 1;

        /// <summary>
        /// App bar notification that the taskbar position changed
        /// </summary>
        private const int AbnPosChanged = 1;

        /// <summary>
        /// Close Popup Event
        /// </summary>
        internal static readonly RoutedEvent _closePopupEvent = EventManager.RegisterRoutedEvent("ClosePopup", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UXPopup));

        /// <summary>
        /// Hide Popup Event
        /// </summary>
        internal static readonly RoutedEvent _hidePopupEvent = EventManager.RegisterRoutedEvent("HidePopup", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UXPopup));

        /// <summary>
        /// Show Popup Event
        /// </summary>
        internal static readonly RoutedEvent _showPopupEvent = EventManager.RegisterRoutedEvent("ShowPopup", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UXPopup));

        /// <summary>
        /// Popup Timer
        /// </summary>
        private DispatcherTimer timer;

        /// <summary>
        /// Fade StoryBoard
        /// </summary>
        private Storyboard FadeStoryBoard;

        /// <summary>
        /// Popup Closing
        /// </summary>
        private bool PopupClosing = false;

        /// <summary>
        /// Window source
        /// </summary>
        private HwndSource source;

        /// <summary>
        /// App bar callback message id
        /// </summary>
        private int uCallBack;

        /// <summary>
        /// Whether the app bar is registered
        /// </summary>
        private bool fBarRegistered;

        /// <summary>
        /// App bar data
        /// </summary>
        private APPBARDATA bar;

        /// <summary>
        /// BackGround Border
        /// </summary>
        private Border outerBorder;

        /// <summary>
        /// Masthead
        /// </summary>
        private UXMasthead masthead;

        /// <summary>Timeout Property</summary>
        public static readonly DependencyProperty TimeoutProperty =
                DependencyProperty.Register(
                        nameof(Timeout),
                        typeof(double),
                        typeof(UXPopup), new PropertyMetadata(15D),
                        new ValidateValueCallback(OnValidateTimeout));

        /// <summary>Message Property</summary>
        public static readonly DependencyProperty MessageProperty =
                DependencyProperty.Register(
                        nameof(Message),
                        typeof(UIElement),
                        typeof(UXPopup));

        /// <summary>Title Font Size Property</summary>
        public static readonly DependencyProperty TitleFontSizeProperty =
                DependencyProperty.Register(
                        nameof(TitleFontSize),
                        typeof(short),
                        typeof(UXPopup));

        /// <summary>
        /// Show Close Button Property
        /// </summary>
        public static readonly DependencyProperty ShowCloseButtonProperty =
                DependencyProperty.Register(
                        nameof(ShowCloseButton),
                        typeof(bool),
                        typeof(UXPopup),
                        new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Stay Open Property
        /// </summary>
        public static readonly DependencyProperty StaysOpenProperty =
                DependencyProperty.Register(
                        nameof(StaysOpen),
                        typeof(bool),
                        typeof(UXPopup));

        /// <summary>
        /// Is Open Property
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty =
                DependencyProperty.Register(
                        nameof(IsOpen),
                        typeof(bool),
                        typeof(UXPopup),
                        new FrameworkPropertyMetadata(OnIsOpenChanged));

        /// <summary>
        /// Header Icon Property
        /// </summary>
        public static readonly DependencyProperty HeaderIconProperty =
                DependencyProperty.Register(
                        nameof(HeaderIcon),
                        typeof(Geometry),
                        typeof(UXPopup),
                        new FrameworkPropertyMetadata(
                                null,
                                FrameworkPropertyMetadataOptions.AffectsMeasure |
                                FrameworkPropertyMetadataOptions.AffectsArrange |
                                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Popup CornerRadius Property
        /// </summary>
        public static readonly DependencyProperty PopupCornerRadiusProperty =
                DependencyProperty.Register(
                        nameof(PopupCornerRadius),
                        typeof(CornerRadius),
                        typeof(UXPopup),
                        new PropertyMetadata(new CornerRadius(DefaultCornerRadiusValue)));

        /// <summary>
        /// Popup Title Property
        /// </summary>
        public static readonly DependencyProperty PopupTitleProperty =
            DependencyProperty.Register(
                nameof(PopupTitle),
                typeof(string),
                typeof(UXPopup));

        /// <summary>
        /// Initializes a new instance of the <see cref="UXPopup"/> class.
        /// </summary>
        /// <param name="popupMode">The popup show mode</param>
        /// <param name="popupTitle">The popup title</param>
        /// <param name="MessageCtrl">The message content</param>
        /// <param name="showCloseBtn">Whether the close button is shown</param>
        /// <param name="timeout">Seconds before the popup closes</param>
        public UXPopup(PopupMode popupMode, string popupTitle, UIElement MessageCtrl,
                bool showCloseBtn, int timeout)
        {
            // InitializeComponent has to run before InitPopup, because InitPopup sets dependency
            // properties and hooks events on the loaded window.
            this.InitializeComponent();
            // The timeout goes through OnValidateTimeout, so a value below the fade time, such as
            // 0, makes the property system throw here.
            this.InitPopup(popupMode, popupTitle, MessageCtrl, showCloseBtn, timeout);
        }

        /// <summary>
        /// SHAppBarMessage
        /// </summary>
        /// <param name="dwMessage">App bar message</param>
        /// <param name="pData">App bar data</param>
        /// <returns>Message result</returns>
        [DllImport("SHELL32", EntryPoint = "SHAppBarMessage", CallingConvention = CallingConvention.StdCall)]
        private static extern uint SHAppBarMessage(int dwMessage, ref APPBARDATA pData);

        /// <summary>
        /// RegisterWindowMessage
        /// </summary>
        /// <param name="msg">Message name</param>
        /// <returns>Message id</returns>
        [DllImport("User32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Unicode)]
        private static extern int RegisterWindowMessage(string msg);

        /// <summary>
        /// Gets the popup show mode
        /// </summary>
        public PopupMode PopupMode { get; private set; }

        /// <summary>
        /// Gets the rendered size of the outer border
        /// </summary>
        public Size BorderSize => this.outerBorder.RenderSize;

        /// <summary>
        /// Popup Animation
        /// </summary>
        public bool PopupAnimation { get; set; }

        /// <summary>
        /// Popup Tag
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// User Closed
        /// </summary>
        public bool UserClosed { get; private set; }

        /// <summary>
        /// Event raised when the taskbar position changes.
        /// </summary>
        public event EventHandler TaskBarRelocated;

        /// <summary>
        /// Gets or sets the popup header icon based on geometry
        /// </summary>
        public Geometry HeaderIcon
        {
            get => (Geometry)this.GetValue(HeaderIconProperty);

            set => this.SetValue(HeaderIconProperty, value);
        }

        /// <summary>
        /// Gets or sets the popup custom corner radius
        /// </summary>
        public CornerRadius PopupCornerRadius
        {
            get => (CornerRadius)this.GetValue(PopupCornerRadiusProperty);

            set => this.SetValue(PopupCornerRadiusProperty, value);
        }

        /// <summary>
        /// Gets or sets the title to be rendered inside popup header
        /// </summary>
        public string PopupTitle
        {
            get => (string)this.GetValue(PopupTitleProperty);

            set => this.SetValue(PopupTitleProperty, value);
        }

        /// <summary>Event raised when the popup's <see cref="Message" /> gets closed.</summary>
        public event RoutedEventHandler ClosePopup
        {
            add => this.AddHandler(_closePopupEvent, value);

            remove => this.RemoveHandler(_closePopupEvent, value);
        }

        /// <summary>Event raised when the popup gets hidden.</summary>
        public event RoutedEventHandler HidePopup
        {
            add => this.AddHandler(_hidePopupEvent, value);

            remove => this.RemoveHandler(_hidePopupEvent, value);
        }

        /// <summary>Event raised when the popup gets shown.</summary>
        public event RoutedEventHandler ShowPopup
        {
            add => this.AddHandler(_showPopupEvent, value);

            remove => this.RemoveHandler(_showPopupEvent, value);
        }

        /// <summary>
        /// Closed event of the popup window
        /// </summary>
        event EventHandler IUXPopup.Closed
        {
            add => base.Closed += value;

            remove => base.Closed -= value;
        }

        /// <summary>
        /// Gets or sets the message content
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public UIElement Message
        {
            get => (UIElement)this.GetValue(MessageProperty);

            set => this.SetValue(MessageProperty, value);
        }

        /// <summary>
        /// Gets or sets the TitleFontSize
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public short TitleFontSize
        {
            get => (short)this.GetValue(TitleFontSizeProperty);

            set => this.SetValue(TitleFontSizeProperty, value);
        }

        /// <summary>
        /// Gets or sets the ShowCloseButton
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public bool ShowCloseButton
        {
            get => (bool)this.GetValue(ShowCloseButtonProperty);

            set => this.SetValue(ShowCloseButtonProperty, value);
        }

        /// <summary>
        /// Gets the popup is open or not
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public bool IsOpen
        {
            get => (bool)this.GetValue(IsOpenProperty);

            set => this.SetValue(IsOpenProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the popup stays open instead of closing after the timeout.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public bool StaysOpen
        {
            get => (bool)this.GetValue(StaysOpenProperty);

            set => this.SetValue(StaysOpenProperty, value);
        }

        /// <summary>
        /// Gets or sets the Timeout
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public double Timeout
        {
            get => (double)this.GetValue(TimeoutProperty);

            set => this.SetValue(TimeoutProperty, value);
        }

        /// <summary>
        /// pop up show
        /// </summary>
        public void Show()
        {
            this.IsOpen = true;
        }

        /// <summary>
        /// pop up hide
        /// </summary>
        public new void Hide()
        {
            base.Hide();
        }

        /// <summary>
        /// close the pop up
        /// </summary>
        public new void Close()
        {
            this.PopupClosing = true;

            // With animation on, the window only fades out here, and FadeStoryBoard_Completed does
            // the real close once PopupClosing is set.
            if (this.PopupAnimation)
            {
                // Show close animation only when PopupAnimaion is true
                if (this.PopupAnimation && this.FadeStoryBoard.Children.Count > 0)
                {
                    // Use the first animation (AutohideDoubleAnimation)to do fade from opacity 1 to 0 
                    DoubleAnimation doubleAni = this.FadeStoryBoard.Children[0] as DoubleAnimation;
                    // The same storyboard fades in on load, so From and To are flipped here to
                    // fade out from opacity 1 to 0.
                    doubleAni.From = 1;
                    doubleAni.To = 0;
                    // If the storyboard has no children, nothing starts and the window stays open,
                    // even though PopupClosing is already true.
                    this.FadeStoryBoard.Begin(this);
                }
            }
            else
            {
                // Dispose UXPopup
                base.Close();
            }
        }

        /// <summary>
        /// Initializes the popup settings, animation and event handlers.
        /// </summary>
        /// <param name="popupMode">The popup show mode</param>
        /// <param name="popupTitle">The popup title</param>
        /// <param name="MessageCtrl">The message content</param>
        /// <param name="showCloseBtn">Whether the close button is shown</param>
        /// <param name="timeout">Seconds before the popup closes</param>
        private void InitPopup(PopupMode popupMode, string popupTitle, UIElement MessageCtrl,
                bool showCloseBtn, int timeout)
        {
            this.PopupMode = popupMode;
            this.PopupTitle = popupTitle;
            this.Title = popupTitle;
            this.ShowCloseButton = showCloseBtn;
            this.Message = MessageCtrl;
            this.StaysOpen = false;
            this.PopupAnimation = true;
            this.UserClosed = false;
            // The int seconds are widened to double. A timeout under the fade time, such as 0,
            // fails validation and throws.
            this.Timeout = timeout;

            // Fade Animation Starts

            DoubleAnimation FadeAnimation = new(0, 1, new Duration(TimeSpan.FromSeconds(FadingTime)))
            {
                // The fade-in runs from opacity 0 to 1 over FadingTime, 0.5 seconds. Close() later
                // reuses this animation for the fade-out.
                AutoReverse = false
            };
            this.FadeStoryBoard = new();
            this.FadeStoryBoard.Children.Add(FadeAnimation);
            // The target is resolved by name, and Begin(this) is called with the window as the
            // containing object.
            Storyboard.SetTargetName(FadeAnimation, this.Name);
            Storyboard.SetTargetProperty(FadeAnimation, new PropertyPath(OpacityProperty));
            // Completed serves both directions: after a fade-in it starts the countdown, and after
            // a fade-out it closes the window.
            this.FadeStoryBoard.Completed += this.FadeStoryBoard_Completed;

            // Fade Animation Ends
            this.Loaded += this.UXPopup_Loaded;
            // These routed events are handled on the popup itself, so raising them anywhere below
            // it reaches these handlers.
            this.ClosePopup += this.UXPopup_ClosePopup;
            this.HidePopup += this.UXPopup_HidePopup;
            this.ShowPopup += this.UXPopup_ShowPopup;

            // The pointer and keyboard focus pause the countdown, and leaving resumes it. A
            // DispatcherTimer restarts its full interval on Start, so the popup gets the whole
            // Timeout again, not the time that was left.
            this.MouseEnter += this.UXPopup_MouseEnter;
            this.MouseLeave += this.UXPopup_MouseLeave;
            this.GotKeyboardFocus += this.UXPopup_GotKeyboardFocus;
            this.LostKeyboardFocus += this.UXPopup_LostKeyboardFocus;
        }

        /// <summary>
        /// timer lost focus
        /// </summary>
        /// <param name="sender">timer lost focus</param>
        /// <param name="e">arguments</param>
        private void UXPopup_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // No timer exists until the fade-in ends, or at all when StaysOpen is set, so these
            // events are ignored until then.
            if (this.timer == null)
            {
                return;
            }

            this.timer.Start();
        }

        /// <summary>
        /// Timer waits for keyboardfocuschange
        /// </summary>
        /// <param name="sender">Timer Focus</param>
        /// <param name="e">Keyboardfocuschanged Event Argument</param>
        private void UXPopup_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (this.timer == null)
            {
                return;
            }

            this.timer.Stop();
        }

        /// <summary>
        /// Timer start when mouse leave
        /// </summary>
        /// <param name="sender">Timer Mouse Leave</param>
        /// <param name="e">MouseLeave Event Argument</param>
        private void UXPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this.timer == null)
            {
                return;
            }

            this.timer.Start();
        }

        /// <summary>
        /// Mouse Enter 
        /// </summary>
        /// <param name="sender">Timer Mouse Enter</param>
        /// <param name="e">MouseEnter Event Argument</param>
        private void UXPopup_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.timer == null)
            {
                return;
            }

            this.timer.Stop();
        }

        /// <summary>
        /// Invokes when the popup loaded.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void UXPopup_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.PopupAnimation)
            {
                // The countdown starts only when the fade-in completes, so the popup stays on
                // screen for about Timeout plus 0.5 seconds.
                this.FadeStoryBoard.Begin(this);
            }
            else
            {
                this.InitiatePopupClose();
            }
        }

        /// <summary>
        /// Fade Storyboard Completed
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void FadeStoryBoard_Completed(object sender, EventArgs e)
        {
            // PopupClosing tells a finished fade-out apart from a finished fade-in, since both
            // raise the same Completed event.
            if (this.PopupClosing)
            {
                // Dispose UXPopup if Closing Popup
                base.Close();
            }
            else
            {
                // Start the close timer after the fade-in
                this.InitiatePopupClose();
            }
        }

        /// <summary>
        /// to make sure no conflict between new Show() and Show()
        /// </summary>
        private void ShowBase()
        {
            // This calls Window.Show directly, because this class hides Show with its own version
            // that only sets IsOpen.
            base.Show();
        }

        /// <summary>
        /// Start Close
        /// </summary>
        private void InitiatePopupClose()
        {
            // A timer is made only while the popup is open and may close itself. Timeout is in
            // seconds, so 15 gives a 15 second interval.
            if (this.IsOpen && !this.StaysOpen)
            {
                var timerInterval = TimeSpan.FromSeconds(this.Timeout);
                this.timer = new DispatcherTimer
                {
                    Interval = timerInterval,
                };

                this.timer.Tick += this.CloseTimerElapsed;
                this.timer.Start();
            }
        }

        /// <summary>
        /// The close timer elapsed. Causes the popup to be closed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void CloseTimerElapsed(object sender, EventArgs e)
        {
            // The timer is stopped first so that it cannot tick again while the fade-out is still
            // running.
            this.timer?.Stop();
            this.Close();
        }

        /// <summary>
        /// ClosePopup Event Callback
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void UXPopup_ClosePopup(object sender, RoutedEventArgs e)
        {
            // Turning animation off makes Close skip the fade and close the window at once.
            this.PopupAnimation = false;
            this.Close();
        }

        /// <summary>
        /// Hide Popup Event Callback
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void UXPopup_HidePopup(object sender, RoutedEventArgs e)
        {
            this.PopupAnimation = true;
            this.Hide();
        }

        /// <summary>
        /// Show Popup Event Callback
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void UXPopup_ShowPopup(object sender, RoutedEventArgs e)
        {
            this.PopupAnimation = true;
            this.ShowBase();
        }

        /// <summary>
        /// Is open property call back.
        /// </summary>
        /// <param name="d">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var upopup = (UXPopup)d;

            // Setting IsOpen to true shows the window, and setting it to false starts the close
            // path, with the fade when PopupAnimation is set.
            if ((bool)e.NewValue)
            {
                upopup.ShowBase();
            }
            else
            {
                upopup.Close();
            }
        }

        /// <summary>
        /// The close button event of the popup fired. Causes the popup to be closed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnClosePopup(object sender, RoutedEventArgs e)
        {
            // UserClosed is set only here, when the close button is clicked, so callers can tell
            // it apart from a timeout.
            this.UserClosed = true;
            this.PopupAnimation = false;
            this.Close();
        }

        /// <summary>
        /// Validation for enough show time
        /// </summary>
        /// <param name="value">Timeout time</param>
        /// <returns>enough time for Show Animation</returns>
        private static bool OnValidateTimeout(object value)
        {
            // This rejects any timeout shorter than the 0.5 second fade. For example, 0.4 fails
            // and 0.5 passes.
            if (TimeSpan.FromSeconds((double)value) < TimeSpan.FromSeconds(FadingTime))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// OnApplyTemplate Event Override
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // These casts need the template to supply both named parts. Without PART_Masthead, the
            // next line throws.
            this.outerBorder = (Border)this.GetTemplateChild("PART_OuterBorder");
            this.masthead = (UXMasthead)this.GetTemplateChild("PART_Masthead");
            this.masthead.CloseClick += this.OnClosePopup;
        }

        /// <summary>
        /// Registers the window as an app bar to receive taskbar notifications.
        /// </summary>
        private void RegisterBar()
        {
            this.bar = default(APPBARDATA);
            // cbSize must hold the marshalled size of the struct for the shell to accept the call.
            this.bar.cbSize = (uint)Marshal.SizeOf(this.bar);
            this.bar.hWnd = this.source.Handle;

            if (!this.fBarRegistered)
            {
                // The registered message id is what the shell later sends to WndProc. The
                // fBarRegistered flag keeps the window from registering twice.
                this.uCallBack = RegisterWindowMessage("AppBarMessage");
                this.bar.uCallbackMessage = (uint)this.uCallBack;
                SHAppBarMessage(AbmNew, ref this.bar);
                this.fBarRegistered = true;
            }
        }

        /// <summary>
        /// Removes the app bar registration.
        /// </summary>
        private void UnRegisterBar()
        {
            SHAppBarMessage(AbmRemove, ref this.bar);
            this.fBarRegistered = false;
        }

        /// <summary>
        /// Hooks the window procedure and registers the app bar.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The window handle exists only from OnSourceInitialized onward, so the hook and the
            // app bar registration have to happen here.
            this.source = PresentationSource.FromVisual(this) as HwndSource;
            this.source.AddHook(this.WndProc);
            this.RegisterBar();
        }

        /// <summary>
        /// Window procedure raising <see cref="TaskBarRelocated"/> when the taskbar moves.
        /// </summary>
        /// <param name="hwnd">Window handle</param>
        /// <param name="msg">Message id</param>
        /// <param name="wParam">Message wParam</param>
        /// <param name="lParam">Message lParam</param>
        /// <param name="handled">Whether the message was handled</param>
        /// <returns>Message result</returns>
        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Only the registered callback message with ABN_POSCHANGED raises the event. Every
            // other message goes on to the base window procedure.
            if (msg == this.uCallBack && wParam.ToInt32() == AbnPosChanged)
            {
                this.TaskBarRelocated?.Invoke(this, EventArgs.Empty);
                handled = true;
                return IntPtr.Zero;
            }

            return base.WndProc(hwnd, msg, wParam, lParam, ref handled);
        }

        /// <summary>
        /// Releases the app bar, animation and event handlers.
        /// </summary>
        /// <param name="disposing">Whether managed resources are disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            // The app bar registration is released before the window goes away.
            this.UnRegisterBar();

            if (this.FadeStoryBoard != null)
            {
                this.FadeStoryBoard.Stop();
            }

            this.MouseEnter -= this.UXPopup_MouseEnter;
            this.MouseLeave -= this.UXPopup_MouseLeave;
            this.GotKeyboardFocus -= this.UXPopup_GotKeyboardFocus;
            this.LostKeyboardFocus -= this.UXPopup_LostKeyboardFocus;
            base.Dispose(disposing);
        }
    }
}
