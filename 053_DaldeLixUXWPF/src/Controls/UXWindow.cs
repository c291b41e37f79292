/*
 * A borderless, transparent WPF window that draws its own chrome and picks its backdrop from
 * system settings. It copies the high-contrast, theme and transparency values from
 * UXSystemParameters and keeps them current through change events, choosing between acrylic and a
 * fallback background in UpdateAcrylic. A window-message hook makes the masthead's maximize or
 * restore button answer hit tests as the system maximize button, and keeps a maximized window
 * inside the monitor's work area. When EnableImageLayer is true, a background loop renders
 * animated 256×256 noise frames and hands each one to the UI thread, sharing _bitmap, _layers, _z,
 * _dispatcher and the cancellation source with it.
 */
using DaldeLix.Common;
using DaldeLix.UX.WPF.Controls.WPF.Utilities;
using DaldeLix.UX.WPF.ResourceManager;
using DaldeLix.UX.WPF.ResourceManager.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shell;
using System.Windows.Threading;
using WinForms = System.Windows.Forms;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// The template is expected to contain an Image named ImageLayer, and OnApplyTemplate looks it
    /// up by that name. The animated frames are drawn into it, and when it is absent the loop still
    /// runs but nothing is shown.
    /// </summary>
    [TemplatePart(Name = "ImageLayer", Type = typeof(Image))]
    public class UXWindow : Window, IDisposable
    {
        //Define custom background brush for 'fake transparency'
        private static readonly SolidColorBrush DefaultTopBackgroundBrush = new(Colors.Transparent);

        /// <summary>
        /// All three defaults are transparent, so the noise layers add no visible color until
        /// PerlinColor1–3 are set.
        /// </summary>
        private static readonly SolidColorBrush DefaultPerlinColor1 = Brushes.Transparent;
        private static readonly SolidColorBrush DefaultPerlinColor2 = Brushes.Transparent;
        private static readonly SolidColorBrush DefaultPerlinColor3 = Brushes.Transparent;

        #region Properties
        /// <summary>
        /// Null until OnApplyTemplate runs or when the template has no element with that name;
        /// callers guard it with ?. or a null check.
        /// </summary>
        public Image ImageLayer { get; private set; }

        /// <summary>
        /// Must match the TemplatePart name declared on the class.
        /// </summary>
        private readonly string ImageLayerStr = "ImageLayer";

        //Windows Message Constants
        private const int WM_NCHITTEST = 0x84;
        private const int HTMAXBUTTON = 9;
        private const int WM_MOVE = 0x0003;
        private const int VK_LBUTTON = 0x1;
        private const int WM_GETMINMAXINFO = 0x24;
        #endregion Properties

        #region Members

        //UX Templated Controls
        private UXMasthead masthead;
        /// <summary>
        /// Found by name in Loaded and used both for hit testing in WndProc and for setting hover
        /// and pressed states by hand.
        /// </summary>
        private Button maximizeButton;
        private Button restoreButton;

        //UI Scale Divider
        private double scaleFactor;

        #endregion Members

        #region Constructors
        /// <summary>
        /// Steps here run before the window is shown. AllowsTransparency can only be set before
        /// showing, and WPF requires WindowStyle.None when it is true.
        /// </summary>
        public UXWindow()
        {
            SetWindowChromeCaptionHeightProperty();

            this.Initialized += new EventHandler(UXWindow_Initialized);

            // Snapshot of the current system values; UXSystemParametersChanged keeps them current
            // from here on.
            HighContrast = UXSystemParameters.Instance.HighContrast;
            HighContrastTheme = UXSystemParameters.Instance.HighContrastTheme;
            OSTheme = UXSystemParameters.Instance.OSTheme;
            AppTheme = UXSystemParameters.Instance.AppTheme;
            OSTransparency = UXSystemParameters.Instance.OSTransparency;

            UXSystemParameters.Instance.ParameterChangedEvent += UXSystemParametersChanged;

            this.AllowsTransparency = true;
            this.WindowStyle = WindowStyle.None;

            this.Loaded += new RoutedEventHandler(UXWindow_Loaded);
            StateChanged += new EventHandler(UXWindow_StateChanged);

            // Static events hold a reference to this window until OnClosed or Dispose removes the
            // handler.
            DaldeLix.UX.WPF.ResourceManager.ResourceManager.ColorThemeChanged += ResourceManager_ColorThemeChanged;
        }

        /// <summary>
        /// Template parts only exist in the visual tree once the window has loaded, so the masthead
        /// buttons are looked up here and not in the constructor.
        /// </summary>
        private void UXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            masthead = Utilities.GetVisualChild<UXMasthead>(this);

            maximizeButton = Utilities.FindChild<UXMastheadButton>(this, "PART_MaximizeButton");
            restoreButton = Utilities.FindChild<UXMastheadButton>(this, "PART_RestoreButton");

            KeyUp += UXWindow_KeyUp;
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;

            // scaleFactor is needed by IsCursorOnButton before the first WM_NCHITTEST can be
            // answered correctly.
            CalculateScaleFactor();

            // Captured here so the background frame loop can send each frame back to this UI
            // thread. Until then, the ?. in ProcessFrameTask skips drawing.
            _dispatcher = Dispatcher.CurrentDispatcher;

            // Also reached earlier from OnApplyTemplate through UpdateAcrylic.
            // StartFrameProcessing cancels the earlier loop before starting a new one.
            SetCyberelImageLayer();
        }

        #endregion Constructors

        #region DependencyProperties

        /// <summary>
        /// Set to true by EnableAcrylic when the OS does not qualify for acrylic and by
        /// DisableAcrylic, and reset to false at the start of UpdateAcrylic. The template can bind
        /// to it to draw an opaque background.
        /// </summary>
        public static readonly DependencyProperty IsFallBackBackgroundProperty
            = DependencyProperty.Register("IsFallBackBackground",
                typeof(bool),
                typeof(UXWindow),
                new PropertyMetadata(false));

        public bool IsFallBackBackground
        {
            get { return (bool)GetValue(IsFallBackBackgroundProperty); }
            private set { SetValue(IsFallBackBackgroundProperty, value); }
        }

        public static readonly DependencyProperty HighContrastProperty
            = DependencyProperty.Register("HighContrast",
                typeof(bool),
                typeof(UXWindow),
                new PropertyMetadata(false));

        public bool HighContrast
        {
            get { return (bool)GetValue(HighContrastProperty); }
            private set { SetValue(HighContrastProperty, value); }
        }

        public static readonly DependencyProperty HighContrastThemeProperty
            = DependencyProperty.Register("HighContrastTheme",
                typeof(HighContrastThemeEnum),
                typeof(UXWindow),
                new PropertyMetadata(HighContrastThemeEnum.None));

        public HighContrastThemeEnum HighContrastTheme
        {
            get { return (HighContrastThemeEnum)GetValue(HighContrastThemeProperty); }
            private set { SetValue(HighContrastThemeProperty, value); }
        }

        public static readonly DependencyProperty OSThemeProperty
            = DependencyProperty.Register("OSTheme",
                typeof(OSThemeEnum),
                typeof(UXWindow),
                new PropertyMetadata(OSThemeEnum.Light));

        public OSThemeEnum OSTheme
        {
            get { return (OSThemeEnum)GetValue(OSThemeProperty); }
            private set { SetValue(OSThemeProperty, value); }
        }

        public static readonly DependencyProperty AppThemeProperty
            = DependencyProperty.Register("AppTheme",
                typeof(AppThemeEnum),
                typeof(UXWindow),
                new PropertyMetadata(AppThemeEnum.Light));

        public AppThemeEnum AppTheme
        {
            get { return (AppThemeEnum)GetValue(AppThemeProperty); }
            private set { SetValue(AppThemeProperty, value); }
        }

        public static readonly DependencyProperty OSTransparencyProperty
            = DependencyProperty.Register("OSTransparency",
                typeof(OSTransparencyEnum),
                typeof(UXWindow),
                new PropertyMetadata(OSTransparencyEnum.Disabled));

        public OSTransparencyEnum OSTransparency
        {
            get { return (OSTransparencyEnum)GetValue(OSTransparencyProperty); }
            private set { SetValue(OSTransparencyProperty, value); }
        }

        /// <summary>
        /// Read as flags. UseSystem follows the OS transparency setting. UseDependencyProperty
        /// together with EnableTransparency or DisableTransparency overrides it whenever the system
        /// path does not already enable acrylic.
        /// </summary>
        public static readonly DependencyProperty ForceTransparencyProperty = DependencyProperty.Register(
            "ForceTransparency",
            typeof(ForceTransparencyOptions),
            typeof(UXWindow),
            new PropertyMetadata(ForceTransparencyOptions.UseSystem, ForceTransparencyChanged));

        public ForceTransparencyOptions ForceTransparency
        {
            get { return (ForceTransparencyOptions)GetValue(ForceTransparencyProperty); }
            set { SetValue(ForceTransparencyProperty, value); }
        }

        public static readonly DependencyProperty TopBackgroundProperty
            = DependencyProperty.Register("TopBackground",
                typeof(Brush),
                typeof(UXWindow),
                new PropertyMetadata(DefaultTopBackgroundBrush));

        public Brush TopBackground
        {
            get { return (Brush)GetValue(TopBackgroundProperty); }
            set { SetValue(TopBackgroundProperty, value); }
        }

        /// <summary>
        /// SetCyberelImageLayer rereads EnableImageLayer, which already holds the new value, so
        /// true starts the loop and false stops it.
        /// </summary>
        static void OnEnableImageLayerPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            if (depObj is UXWindow uxWindow)
            {
                var newPropertyValue = e.NewValue;

                if (newPropertyValue is bool entryPoint && entryPoint is true)
                    uxWindow.SetCyberelImageLayer();
                else
                    uxWindow.EndFrameThread();
            }
        }

        public static readonly DependencyProperty EnableImageLayerProperty
            = DependencyProperty.Register("EnableImageLayer",
                typeof(bool),
                typeof(UXWindow),
                new PropertyMetadata(false, OnEnableImageLayerPropertyChanged));

        public bool EnableImageLayer
        {
            get { return (bool)GetValue(EnableImageLayerProperty); }
            set { SetValue(EnableImageLayerProperty, value); }
        }      

        /// <summary>
        /// Colors are read only when InitializeLayers runs, so a change takes effect the next time
        /// the frame loop is set up.
        /// </summary>
        public static readonly DependencyProperty PerlinColor1Property
            = DependencyProperty.Register("PerlinColor1",
                 typeof(SolidColorBrush),
                 typeof(UXWindow),
                 new PropertyMetadata(DefaultPerlinColor1));

        public SolidColorBrush PerlinColor1
        {
            get { return (SolidColorBrush)GetValue(PerlinColor1Property); }
            set { SetValue(PerlinColor1Property, value); }
        }

        public static readonly DependencyProperty PerlinColor2Property
            = DependencyProperty.Register("PerlinColor2",
                 typeof(SolidColorBrush),
                 typeof(UXWindow),
                 new PropertyMetadata(DefaultPerlinColor2));
        public SolidColorBrush PerlinColor2
        {
            get { return (SolidColorBrush)GetValue(PerlinColor2Property); }
            set { SetValue(PerlinColor2Property, value); }
        }

        public static readonly DependencyProperty PerlinColor3Property
            = DependencyProperty.Register("PerlinColor3",
                 typeof(SolidColorBrush),
                 typeof(UXWindow),
                 new PropertyMetadata(DefaultPerlinColor3));
        public SolidColorBrush PerlinColor3
        {
            get { return (SolidColorBrush)GetValue(PerlinColor3Property); }
            set { SetValue(PerlinColor3Property, value); }
        }

        #endregion DependencyProperties

        #region DependencyPropertyKeys

        /// <summary>
        /// UIElement.IsMouseOver and ButtonBase.IsPressed are read-only dependency properties, so
        /// their private keys are fetched by reflection. ResetButtonStatus can then set them while
        /// Windows owns the mouse over the maximize area.
        /// </summary>
        private static readonly DependencyPropertyKey uiElementIsMouseOverPropertyKey = typeof(UIElement).GetField("IsMouseOverPropertyKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) as DependencyPropertyKey;
        private static readonly DependencyPropertyKey buttonBaseIsPressedPropertyKey = typeof(ButtonBase).GetField("IsPressedPropertyKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) as DependencyPropertyKey;

        #endregion DependencyPropertyKeys

        #region Methods

        /// <summary>
        /// If no Style is defined at runtime, try to load the default style.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UXWindow_Initialized(object sender, EventArgs e)
        {
            // A Style set in XAML or by the caller wins; otherwise the application resource is
            // used. If there is no application or no such resource, Style stays null.
            if (this.Style == null)
            {
                Style style;
                this.Style = style = System.Windows.Application.Current?.TryFindResource("UXWindowBaseStyle") as Style;
            }
        }

        private void SetWindowChromeCaptionHeightProperty()
        {
            // For interfering with NonClienteAreaContent, wpf applies WindowChrome defaults by setting
            // WindowChrome with CaptionHeight as 0 instead of SystemParameters.CaptionHeight + ResizeBorderThickness.Top
            // This causes the control box to be clickable outside of the NonClientAreaContent
            // Setting CaptionHeight to 0 to avoid this calculation
            WindowChrome winchrome = new WindowChrome();
            winchrome.CaptionHeight = 0;
            WindowChrome.SetWindowChrome(this, winchrome);
        }

        /// <summary>
        /// The OS check treats build 22000 and later as Windows 11. For example, 10.0.22631 gets
        /// acrylic and rounded corners, while 10.0.19045 gets acrylic only when the
        /// AcrylicDeveloperMode value reads 1, and falls back otherwise.
        /// </summary>
        private void EnableAcrylic()
        {
            int regKeyInitialValue = RegistryWrapper.ClassesRoot.GetRegKeyInt("TorritixUX", "AcrylicDeveloperMode", 0);

            if (Environment.OSVersion.Version.Major > 10 || (Environment.OSVersion.Version.Major == 10 && Environment.OSVersion.Version.Build >= 22000)) //Windows 11
            {
                WindowHelper.SetWindowAcrylic(this);

                WindowHelper.SetWindowRoundedCorners(this, true);
            }
            else if (Environment.OSVersion.Version.Major == 10 && Environment.OSVersion.Version.Build < 22000 && regKeyInitialValue == 1) //Windows 10
            {
                WindowHelper.SetWindowAcrylic(this);
            }
            else
            {
                IsFallBackBackground = true;
            }
        }

        /// <summary>
        /// The fallback flag is set so the template can replace the removed backdrop.
        /// </summary>
        private void DisableAcrylic()
        {
            WindowHelper.DisableWindowAcrylic(this);
            IsFallBackBackground = true;
        }

        /// <summary>
        /// The event can arrive off the UI thread. Dependency properties can only be set on their
        /// owner's thread, so each branch runs its work through Dispatcher.Invoke. Property names
        /// not listed here are ignored.
        /// </summary>
        private void UXSystemParametersChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HighContrast")
            {
                this.Dispatcher.Invoke(() =>
                {
                    this.HighContrast = UXSystemParameters.Instance.HighContrast;
                    this.HighContrastTheme = UXSystemParameters.Instance.HighContrastTheme;

                    UpdateAcrylic();
                });
            }
            else if (e.PropertyName == "OSTheme")
            {
                this.Dispatcher.Invoke(() =>
                {
                    return OSTheme = UXSystemParameters.Instance.OSTheme;
                });
            }
            else if (e.PropertyName == "AppTheme")
            {
                // A theme change restarts the noise loop so that colors coming from the new theme
                // are picked up by InitializeLayers.
                this.Dispatcher.Invoke(() =>
                {
                    AppTheme = UXSystemParameters.Instance.AppTheme;
                    SetCyberelImageLayer();
                });
            }
            else if (e.PropertyName == "OSTransparency")
            {
                this.Dispatcher.Invoke(() =>
                {
                    OSTransparency = UXSystemParameters.Instance.OSTransparency;
                    UpdateAcrylic();
                });
            }
        }

        /// <summary>
        /// The flag is cleared first, so it ends up true only if EnableAcrylic or DisableAcrylic
        /// sets it. Example: OS transparency enabled and ForceTransparency = UseSystem |
        /// UseDependencyProperty | DisableTransparency still enables acrylic, because the system
        /// branch is checked first. OS transparency disabled and UseDependencyProperty |
        /// EnableTransparency enables it through the override. With UseDependencyProperty but
        /// neither Enable nor Disable set, nothing is called.
        /// </summary>
        private void UpdateAcrylic()
        {
            IsFallBackBackground = false;

            // In high contrast on Windows 11, corners go square and the animation stops. The
            // acrylic state is not touched in this case.
            if (HighContrast)
                if (Environment.OSVersion.Version.Major > 10 || (Environment.OSVersion.Version.Major == 10 && Environment.OSVersion.Version.Build >= 22000)) //Windows 11
                {
                    WindowHelper.SetWindowRoundedCorners(this, false);
                    EndFrameThread();
                }

            if (!HighContrast)
            {
                SetCyberelImageLayer();

                //Check Override Registry Key
                bool isWin11AcrylicDisabled = RegistryWrapper.ClassesRoot.GetRegKeyInt("TorritixUX", "AcrylicDisabled", 0) == 1;

                if (!isWin11AcrylicDisabled
                    && UXSystemParameters.Instance.OSTransparency == OSTransparencyEnum.Enabled
                    && ForceTransparency.HasFlag(ForceTransparencyOptions.UseSystem))
                {
                    EnableAcrylic();
                }
                else
                {
                    if (ForceTransparency.HasFlag(ForceTransparencyOptions.UseDependencyProperty))
                    {
                        if (ForceTransparency.HasFlag(ForceTransparencyOptions.EnableTransparency))
                            EnableAcrylic();
                        else if (ForceTransparency.HasFlag(ForceTransparencyOptions.DisableTransparency))
                            DisableAcrylic();
                    }
                    else
                        DisableAcrylic();
                }
            }
        }

        /// <summary>
        /// Identical values return early, so setting the same flags again does not redo the
        /// backdrop work.
        /// </summary>
        private static void ForceTransparencyChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            if (args.NewValue.Equals(args.OldValue)) return;
            (instance as UXWindow)?.UpdateAcrylic();
        }

        /// <summary>
        /// The loop is cancelled before closing. Close runs on the UI thread, synchronously when
        /// called from another thread.
        /// </summary>
        public void CloseDialog()
        {
            EndFrameThread();

            if (this.Dispatcher.CheckAccess())
                this.Close();
            else
                this.Dispatcher.Invoke(new CloseCallback(this.Close));
        }

        /// <summary>
        /// Delegate to standardize UI thread close attempts
        /// </summary>
        private delegate void CloseCallback();

        /// <summary>
        /// Calling UpdateAcrylic here ensures ImageLayer is already resolved when SetupFrameThread
        /// assigns the bitmap to it.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            ImageLayer = Template.FindName(ImageLayerStr, this) as Image;

            UpdateAcrylic();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            // The hook receives every message for this window's HWND. It is added once, when the
            // handle first exists.
            source.AddHook(this.WndProc);
        }

        /// <summary>
        /// Removes the static-event handlers so the closed window is no longer reachable from them.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            UXSystemParameters.Instance.ParameterChangedEvent -= UXSystemParametersChanged;
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
            DaldeLix.UX.WPF.ResourceManager.ResourceManager.ColorThemeChanged -= ResourceManager_ColorThemeChanged;
            base.OnClosed(e);
        }

        // Wrapper for GetAsyncKeyState Windows API call
        [DllImport("user32.dll")]
        private static extern short GetAsyncKeyState(int vKey);

        //Use Windows API to check if the left mouse button is released
        private bool IsLeftMouseButtonUp()
        {
            // GetAsyncKeyState retrieves the status of the specified virtual key.
            // The status specifies whether the key is up, down, or toggled (on, off-alternating each time the key is pressed).
            // 0x1 is virtual key code for left mouse button.
            return (GetAsyncKeyState(VK_LBUTTON) & 0x8000) == 0;
        }

        /// <summary>
        /// PointToScreen works in device pixels while ActualWidth and ActualHeight are in DIPs. At
        /// 150% scaling, DpiScaleX is 1.5, so a 46-wide button covers 69 screen pixels.
        /// </summary>
        private void CalculateScaleFactor()
        {
            DpiScale dpi = VisualTreeHelper.GetDpi(this);
            // We multiply by DpiScaleX since it's also a dpi-aware property
            scaleFactor = dpi.DpiScaleX;
        }

        /// <summary>
        /// The low and high words of lParam hold screen x and y. They are cast to short so negative
        /// coordinates on monitors left of or above the primary one survive: 0x00C80064 gives
        /// x=100, y=200, and a low word of 0xFFF6 gives x=-10.
        /// </summary>
        private bool IsCursorOnButton(IntPtr lparam, FrameworkElement button)
        {
            int xPos = (short)(unchecked((int)lparam.ToInt64()) & 0xFFFF);
            int yPos = (short)(unchecked((int)lparam.ToInt64()) >> 16 & 0xFFFF);
            Point absoluteButtonLocation = button.PointToScreen(new Point(0, 0));
            return xPos >= absoluteButtonLocation.X &&
                   xPos <= absoluteButtonLocation.X + button.ActualWidth * scaleFactor &&
                   yPos >= absoluteButtonLocation.Y &&
                   yPos <= absoluteButtonLocation.Y + button.ActualHeight * scaleFactor;
        }

        #region WndProc overrides
        /// <summary>
        /// When the masthead is missing or hides its maximize button, every message passes through
        /// untouched. Returning zero without setting handled always leaves the message to normal
        /// processing.
        /// </summary>
        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Return early if the window doesn't have a maximize button
            if (masthead == null || !masthead.MaximizeButtonVisible)
            {
                return IntPtr.Zero;
            }

            switch (msg)
            {
                // A moving window leaves no button hovered or pressed.
                case WM_MOVE:
                {
                    ResetButtonStatus(false, false);
                    break;
                }
                case WM_NCHITTEST:
                    // The button tested depends on the state: restore when maximized, maximize
                    // otherwise.
                    if (WindowState == System.Windows.WindowState.Maximized ? IsCursorOnButton(lParam, restoreButton) : IsCursorOnButton(lParam, maximizeButton))
                    {
                        // The high bit of GetAsyncKeyState (0x8000) marks the key as down at the
                        // time of the call.
                        if (IsLeftMouseButtonUp())
                        {
                            ResetButtonStatus(true, false);
                            handled = true;
                            // Windows then treats the point as its own maximize button and handles
                            // the mouse there, so WPF sees no hover. The IsMouseOver state is set
                            // by hand just before.
                            return new IntPtr(HTMAXBUTTON);
                        }
                        else
                        {
                            // While the left button is held, the message is left unhandled and the
                            // button only shows the pressed look.
                            ResetButtonStatus(false, true);
                        }
                    }
                    else
                    {
                        ResetButtonStatus(false, false);
                    }
                    break;
                case WM_GETMINMAXINFO:
                {
                    WmGetMinMaxInfo(hwnd, lParam);
                    break;
                }
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Both buttons get the same values, since only the one for the current window state is
        /// visible. A null key skips that property.
        /// </summary>
        private void ResetButtonStatus(bool hoverState, bool pressedState)
        {
            if (uiElementIsMouseOverPropertyKey != null)
            {
                maximizeButton?.SetValue(uiElementIsMouseOverPropertyKey, hoverState);
                restoreButton?.SetValue(uiElementIsMouseOverPropertyKey, hoverState);
            }

            if (buttonBaseIsPressedPropertyKey != null)
            {
                maximizeButton?.SetValue(buttonBaseIsPressedPropertyKey, pressedState);
                restoreButton?.SetValue(buttonBaseIsPressedPropertyKey, pressedState);
            }
        }

        /// <summary>
        /// Without this, a WindowStyle.None window maximizes over the taskbar. ptMaxPosition is
        /// relative to the monitor. Example: a 1920×1080 monitor with a 40-pixel taskbar on top has
        /// a work area top of 40, giving position (0,40) and size 1920×1040.
        /// </summary>
        private static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            var mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));

            // Adjust the maximized size and position to fit the work area of the correct monitor
            var currentScreen = WinForms.Screen.FromHandle(hwnd);
            var workingArea = currentScreen.WorkingArea;
            var monitorRect = currentScreen.Bounds;
            mmi.ptMaxPosition.x = Math.Abs(workingArea.Left - monitorRect.Left);
            mmi.ptMaxPosition.y = Math.Abs(workingArea.Top - monitorRect.Top);
            mmi.ptMaxSize.x = Math.Abs(workingArea.Right - workingArea.Left);
            mmi.ptMaxSize.y = Math.Abs(workingArea.Bottom - workingArea.Top);
            mmi.ptMaxTrackSize.x = Math.Abs(workingArea.Width);
            mmi.ptMaxTrackSize.y = Math.Abs(workingArea.Height);

            // The edited structure is copied back into the caller's memory, which is where Windows
            // reads the result.
            Marshal.StructureToPtr(mmi, lParam, true);
        }
        #endregion WndProc overrides

        #region Window event handlers
        private void UXWindow_KeyUp(object sender, KeyEventArgs e)
        {
            // Left with any modifiers, or Right with Shift or Win, can move the window between
            // monitors. The check only runs with more than one screen.
            if (e.Key == Key.Left || (e.Key == Key.Right && ((int)e.KeyboardDevice.Modifiers & ((int)ModifierKeys.Shift | (int)ModifierKeys.Windows)) > 0))
            {
                if (WinForms.Screen.AllScreens.Length > 1)
                {
                    CheckForMaximizeStateAndReset();
                }
            }
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            CheckForMaximizeStateAndReset();
        }

        /// <summary>
        /// Going to Normal and back to Maximized makes Windows send WM_GETMINMAXINFO again, so the
        /// size is recalculated for the current monitor.
        /// </summary>
        private void CheckForMaximizeStateAndReset()
        {
            if (this.WindowState == System.Windows.WindowState.Maximized)
            {
                //Toggle the window state to reset window size after desktop forces window size change during display setting updates
                //Prevents Masthead maximize button / restor button hover issue.
                if (masthead?.MaximizeButtonVisible ?? false)
                {
                    this.WindowState = System.Windows.WindowState.Normal;
                    this.WindowState = System.Windows.WindowState.Maximized;
                }
            }
        }

        #endregion Window event handlers     
       
        private void SetCyberelImageLayer()
        {
            if (EnableImageLayer == true)
            {
                SetupFrameThread();
            }
            else
            {
                EndFrameThread();
            }
        }

        /// <summary>
        /// When minimized while running, or whenever EnableImageLayer is false, the loop stops and
        /// _resume is set. When the window is restored from a non-minimized state with _resume set,
        /// SetCyberelImageLayer restarts the loop, and only if EnableImageLayer is true.
        /// </summary>
        private void UXWindow_StateChanged(object sender, EventArgs e)
        {
            if ((WindowState == WindowState.Minimized && _isStopped is false) || EnableImageLayer is false)
            {
                _resume = true;
                EndFrameThread();
            }
            else if ((WindowState != WindowState.Minimized && _resume == true))
            {
                _resume = false;
                SetCyberelImageLayer();
            }            
        }

        /// <summary>
        /// This method starts the image processing loop (backgorund thread) using the core properties below
        /// </summary>
        protected void SetupFrameThread()
        {
            InitializeBitmap();
            InitializeLayers();
            StartFrameProcessing();
        }

        /// <summary>
        /// Each frame is 256×256 Bgra32, which is 65,536 pixels and a stride of 1,024 bytes.
        /// </summary>
        private const int IMAGE_SIZE = 256; //256x256
        private WriteableBitmap? _bitmap;
        private double _z;
        /// <summary>
        /// Added to _z once per frame. At 30 frames per second, the third noise coordinate advances
        /// about 0.52 per second.
        /// </summary>
        private const double FRAME_STEP_VALUE = 0.0173583;
        /// <summary>
        /// Sets only the 1/30 s (about 33 ms) delay after each frame, so the real rate is lower by
        /// the time spent generating and drawing.
        /// </summary>
        private const double TARGET_FPS = 30;
        /// <summary>
        /// Set by EndFrameThread when it removes the image and cleared by InitializeBitmap.
        /// UXWindow_StateChanged reads it to tell whether a loop is running when the window is
        /// minimized.
        /// </summary>
        private bool _isStopped = false;
        private Task? _frameLoopTask;
        private CancellationTokenSource? _frameLoopCancellationToken;
        private Dispatcher? _dispatcher;

        /// <summary>
        /// Replaced as a whole by InitializeLayers and only read by the frame loop. The
        /// Parallel.ForEach workers share it without locking.
        /// </summary>
        private LayerSettings[]? _layers;

        private bool _resume = false;
        
        private void InitializeBitmap()
        {
            // A new bitmap is made on every setup. It is created on the calling UI thread, which
            // is also where UpdateImage writes to it through the dispatcher.
            _bitmap = new WriteableBitmap(IMAGE_SIZE, IMAGE_SIZE, 96, 96, PixelFormats.Bgra32, null);
            if (ImageLayer != null) ImageLayer.Source = _bitmap;
            _isStopped = false;
        }

        private void InitializeLayers()
        {
            // Order matters: each layer is blended over the result of the previous one. The steps
            // set how much noise each layer covers. Across 255 pixels they reach about 0.90, 3.84
            // and 2.86 noise units.
            _layers = new LayerSettings[]
            {
            CreateLayerSettings(PerlinColor1, 0.0035314),
            CreateLayerSettings(PerlinColor2, 0.0150657),
            CreateLayerSettings(PerlinColor3, 0.0112105)
            };
        }

        private LayerSettings CreateLayerSettings(SolidColorBrush color, double pixelStep)
        {
            return new LayerSettings
            {
                Color = RgbFpColor.FromSolidColor(color),
                PixelStep = pixelStep,
                Blend = BlendFunctions.NormalBlend
            };
        }

        /// <summary>
        /// Runs only when EnableImageLayer is true. Cancelling the previous source stops the loop
        /// that holds its token before a new one starts.
        /// </summary>
        private void StartFrameProcessing()
        {
            if (EnableImageLayer == true)
            {
                _frameLoopCancellationToken?.Cancel();
                _frameLoopCancellationToken = new CancellationTokenSource();
                // LongRunning suggests a dedicated thread. Because ProcessFrameTask is async,
                // StartNew returns Task<Task>, and Unwrap gives a task that completes when the
                // loop itself ends.
                displayPerlinTask = Task.Factory.StartNew(ProcessFrameTask, _frameLoopCancellationToken.Token, TaskCreationOptions.LongRunning, TaskScheduler.Current);
                _frameLoopTask = displayPerlinTask.Unwrap();
            }
        }


        private Task<Task>? displayPerlinTask;
        /// <summary>
        /// This method stops the image processing loop (backgorund thread) using the core properties below
        /// </summary>
        protected void EndFrameThread()
        {
            // The image is cleared only if it was showing something, so _isStopped records that a
            // visible loop was stopped.
            if (ImageLayer?.Source != null)
            {
                _isStopped = true;
                ImageLayer.Source = null;
            }

            _frameLoopCancellationToken?.Cancel();
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so each frame is written before the next is computed
        /// and frames never queue up. _z keeps its value between runs, so a restarted animation
        /// continues where it left off.
        /// </summary>
        private async Task ProcessFrameTask()
        {
            var token = _frameLoopCancellationToken.Token;
            while (!token.IsCancellationRequested)
            {
                _z += FRAME_STEP_VALUE;
                var pixels = GenerateImageFrame(_z);

                _dispatcher?.Invoke(DispatcherPriority.Render, new Action(() => UpdateImage(pixels)));

                await Task.Delay(TimeSpan.FromSeconds(1.0 / TARGET_FPS));
            }
        }

        private void UpdateImage(uint[,] pixels)
        {
            // The 2D array is written row by row with the bitmap's own stride, filling the whole
            // 256×256 rectangle.
            _bitmap.WritePixels(new Int32Rect(0, 0, IMAGE_SIZE, IMAGE_SIZE), pixels, _bitmap.BackBufferStride, 0);
        }

        /// <summary>
        /// Yields the 65,536 (y, x) pairs one by one, so Parallel.ForEach can split pixels across
        /// threads without building a list.
        /// </summary>
        private IEnumerable<(int y, int x)> GetPixelCoordinatePairs(int size)
        {
            for (int y = 0; y < size; y++)
                for (int x = 0; x < size; x++)
                    yield return (y, x);
        }

        /// <summary>
        /// This method in general creats perlin values that generated in 3-layerss. 
        /// These layers then blended to produce the final pixel for a specific x,y coordinate.
        /// </summary>
        RgbFpColor _gradVignColor = new(0);
        private uint[,] GenerateImageFrame(double z)
        {
            // Each pixel writes only its own cell, so the parallel loop needs no locking.
            var results = new uint[IMAGE_SIZE, IMAGE_SIZE];

            Parallel.ForEach(GetPixelCoordinatePairs(IMAGE_SIZE), (pos) =>
            {
                RgbFpColor color = new();

                // Process each layer independently
                foreach (var layer in _layers)
                {
                    double sampleY = pos.y * layer.PixelStep;
                    double sampleX = pos.x * layer.PixelStep;
                    // Each layer samples the same frame depth z, and all three shift together as z
                    // advances.
                    double noiseValue = (layer.Perlin.Noise(sampleX, sampleY, z) + 1) / 2; // 0 to 1 of noise data point
                    color = layer.Blend(layer.Color, noiseValue, color);
                }

                double yUv = (pos.y / (double)IMAGE_SIZE);
                double xUv = (pos.x / (double)IMAGE_SIZE);

                // Offset of the pixel from the image center in 0–1 units. The length is 0 at the
                // center, 0.5 at the middle of an edge and about 0.707 at a corner.
                var v = new Vector(xUv - 0.5, yUv - 0.5);
                // The edges are reversed (1.25 down to 0.4), so SmoothStep falls as distance
                // grows. Opacity is 0 at the center. At an edge middle, t≈0.882 gives about 0.04.
                // At a corner, t≈0.639 gives 0.703, so the opacity is about 0.30.
                double vignetOpacity = 1.0 - SmoothStep(1.25, 0.4f, v.Length);
                // The color stored in _gradVignColor is blended over the noise result, weighted by
                // the vignette opacity.
                color = BlendFunctions.NormalBlend(_gradVignColor, vignetOpacity, color);

                results[pos.y, pos.x] = color.ToNumber(1.0);
            });

            return results;
        }

        /// <summary>
        /// Hermite smoothstep: t is clamped to 0–1, then shaped by 3t²−2t³. For example, t=0.5
        /// gives 0.5 and t=0.25 gives 0.15625.
        /// </summary>
        double SmoothStep(double edge0, double edge1, double val)
        {
            double t = Math.Clamp((val - edge0) / (edge1 - edge0), 0, 1);
            return t * t * (3 - 2 * t);
        }

        #region IDisposable Support

        //To detect redundant calls
        private bool disposedValue = false;

        /// <summary>
        /// Runs on the UI thread because the handler reads dependency properties. Restarting lets
        /// new theme colors reach InitializeLayers.
        /// </summary>
        private void ResourceManager_ColorThemeChanged(object? sender, ColorThemeType? e)
        {
            Dispatcher.Invoke(() =>
            {
                SetCyberelImageLayer();
            });
        }


        /// <summary>
        /// Only the theme event and the frame loop are released here. The system-parameter and
        /// display-settings subscriptions are released when the window closes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    DaldeLix.UX.WPF.ResourceManager.ResourceManager.ColorThemeChanged -= ResourceManager_ColorThemeChanged;

                    EndFrameThread();
                    // The source is disposed after EndFrameThread has cancelled it, so the loop
                    // sees the cancellation first.
                    _frameLoopCancellationToken?.Dispose();
                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Only change the Dispose code block above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Support
    }
    #endregion Methods
}
