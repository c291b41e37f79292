/*
 * Extends WPF's Frame with dependency properties that describe a header: back, forward, menu and
 * info buttons, a page title and custom content, with colours, sizes, cursors and narration text,
 * each defaulting to a shared static value. The Navigating handler records the navigation mode and
 * the template border named PART_FrameCPBorder. The Navigated handler, which the Frame raises
 * after Navigating, then copies the page title and slides that border's margin in from the side
 * that matches the direction. Six visibility flags share one callback, which shows the base
 * navigation UI while any of them is true and hides it otherwise. An icon model assigned to
 * IconUpdateModel is linked by SetIconRelatedBindings. From then on, a change to its icon type
 * sets InfoButtonVisible, and that change in turn drives the navigation UI visibility.
 */
using CommunityToolkit.Mvvm.Input;
using DaldeLix.UX.WPF.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

namespace DaldeLix.UX.WPF.Controls;
/// <summary>
/// Implements IUXFrame mostly through explicit members that forward to the inherited Frame. Callers
/// holding the interface therefore reach the same journal, events and navigation as callers holding
/// the frame.
/// </summary>
public class UXFrame : Frame, IUXFrameIconUpdate, IUXFrame
{
  #region Private Fields

  /// <summary>
  /// Static defaults for the dependency properties below. Each brush instance is shared by every
  /// UXFrame that has not set its own value, and several properties share one instance (for
  /// example, DefaultDisableColor backs all three disable colours).
  /// </summary>
  private static readonly int DefaultHeaderHeight = 46;
  private static readonly SolidColorBrush DefaultBackButtonIconColor = new SolidColorBrush(Colors.LightBlue);
  private static readonly SolidColorBrush DefaultForwardButtonIconColor = new SolidColorBrush(Colors.Black);
  private static readonly SolidColorBrush DefaultMenuIconColor = new SolidColorBrush(Colors.Black);
  private static readonly SolidColorBrush DefaultInfoButtonIconColor = new SolidColorBrush(Colors.Black);
  private static readonly Cursor DefaultCursor = Cursors.Hand;
  private static readonly SolidColorBrush DefaultBackground = new SolidColorBrush(Colors.White);
  private static readonly int DefaultTitleFontSize = 20;
  private static readonly double DefaultIconWidth = 30;
  private static readonly double DefaultIconHeight = 30;
  private static readonly double DefaultInfoIconWidth = 16;
  private static readonly double DefaultInfoIconHeight = 16;
  private static readonly SolidColorBrush DefaultTitleFontColor = new SolidColorBrush(Colors.Black);
  private static readonly FontFamily DefaultPageTitleFont = new FontFamily("Roboto");
  private static readonly SolidColorBrush DefaultOnHoverColor = new SolidColorBrush(Colors.LightBlue);
  private static readonly SolidColorBrush DefaultHeaderBorderBrush = new SolidColorBrush(Colors.Gray);
  private static readonly SolidColorBrush DefaultContentBrush = new SolidColorBrush(Colors.Gray);
  private static readonly SolidColorBrush DefaultDisableColor = new SolidColorBrush(Colors.Gray);
  private static readonly SolidColorBrush DefaultButtonPressedColor = new SolidColorBrush(Colors.LightBlue);

  #endregion Private Fields

  #region Private Fields

  /// <summary>
  /// Set by UXFrame_Navigating and read by UXFrame_Navigated. The animation direction therefore
  /// depends on Navigating having run for the same navigation.
  /// </summary>
  private NavigatingCancelEventArgs _navArgs;
  /// <summary>
  /// Holds the sender of the Navigating event. Since the handler is attached only to this
  /// instance's own event, this is this frame.
  /// </summary>
  private UXFrame _frame;
  /// <summary>
  /// The template element whose Margin is animated. It is null when the template has no element
  /// with that name.
  /// </summary>
  private Border _contentPresenterBorder;
  /// <summary>
  /// Keeps the last measured border width. If the border is missing on a later navigation, the old
  /// width stays here but no animation is started.
  /// </summary>
  private double _frameContentPresenterBorderWidth;
  #endregion Private Fields

  #region public Properties

  /// <summary>
  /// Must be assigned before SetIconRelatedBindings is called. While it is null, that method does
  /// nothing and OnIconTypeChanged ignores icon type changes.
  /// </summary>
  public ConsoleIconModel IconUpdateModel { get; set; }
  /// <summary>
  /// Plain CLR properties, not dependency properties, so a binding that reads them gets no change
  /// notification. They are assigned once in the constructor.
  /// </summary>
  public ICommand? BackButtonClickCommand { get; set; }
  public ICommand? ForwardButtonClickCommand { get; set; }
  #endregion public Properties

  /// <summary>
  /// Initializes a new instance of the <see cref="UXFrame"/> class.
  /// </summary>
  public UXFrame()
  {
    // Every *Visible flag defaults to false, so Hidden matches what OnVisibilityChanged would
    // compute until one of them is set.
    NavigationUIVisibility = NavigationUIVisibility.Hidden; // Hide stock ui
    Navigated += UXFrame_Navigated;
    Navigating += UXFrame_Navigating;

    // The can-execute delegates always return true, so a bound button is never disabled through
    // the command. BackButton_Click and ForwardButton_Click check the journal themselves and do
    // nothing when there is nowhere to go.
    BackButtonClickCommand = new RelayCommand(BackButton_Click, () => { return true; });
    ForwardButtonClickCommand = new RelayCommand(ForwardButton_Click, () => { return true; });
  }

  #region Private Methods

  // Capture the frames navigating events args to gain information about the navigation mode used - Forward, Back etc.
  // Capture the frame and border controls also to be able to animate them.
  private void UXFrame_Navigating(object sender, NavigatingCancelEventArgs e)
  {
    // Kept so UXFrame_Navigated can tell New, Forward, Back and Refresh apart, because
    // NavigationEventArgs does not carry the mode.
    _navArgs = e;
    _frame = (UXFrame) sender;
    // The element is looked up on every navigation, so a template applied or changed after
    // construction is still found. If the named element exists but is not a Border, the cast
    // throws.
    _contentPresenterBorder = (Border) Template.FindName("PART_FrameCPBorder", this);
  }

  /// <summary>
  /// Runs after UXFrame_Navigating and uses the fields it set. Non-Page content, such as a plain
  /// UIElement, yields an empty title rather than a stale one.
  /// </summary>
  private void UXFrame_Navigated(object sender, NavigationEventArgs e)
  {
    Page navPage = e.Content as Page;
    PageTitle = navPage != null ? navPage.Title : string.Empty;

    // Skips the slide when the frame reports no journal entry in either direction, so the page
    // appears without animation.
    if (!_frame.CanGoBack && !_frame.CanGoForward)
    {
      return;
    }
    if (_contentPresenterBorder != null)
    {
      // The width is read at navigation time, so the slide distance follows the current window
      // size.
      _frameContentPresenterBorderWidth = _contentPresenterBorder.ActualWidth;
    }

    // If the nagivation mode is a new page or forward button click/alt + right then the margin to animate is - Thickness(borderWidth, 0, -borderWidth, 0)
    CubicEase easingFunction = new CubicEase() { EasingMode = EasingMode.EaseInOut };
    // The animation always ends at a zero margin. Only the starting margin, chosen below, differs
    // per direction. It lasts 0.5 s with a cubic ease in and out.
    ThicknessAnimation animation = new ()
    {
      EasingFunction = easingFunction,
      Duration = TimeSpan.FromSeconds(0.5),
      To = new Thickness(0, 0, 0, 0)
    };
    // New and Forward start the content shifted right by the border width. For example, with a
    // width of 800 the margin starts at (800,0,-800,0) and eases to (0,0,0,0), so the page enters
    // from the right.
    if (_navArgs.NavigationMode == NavigationMode.Forward || _navArgs.NavigationMode == NavigationMode.New)
    {
      animation.From = new Thickness(_frameContentPresenterBorderWidth, 0, -_frameContentPresenterBorderWidth, 0);
    }
    // If the nagivation mode is a back button click/alt + left then the margin to animate is - Thickness(-borderWidth, 0, borderWidth, 0)
    else if (_navArgs.NavigationMode == NavigationMode.Back)
    {
      // Back mirrors the forward case. With a width of 800 the margin starts at (-800,0,800,0), so
      // the page enters from the left. For Refresh, From stays unset and WPF animates from the
      // border's current margin to zero.
      animation.From = new Thickness(-_frameContentPresenterBorderWidth, 0, _frameContentPresenterBorderWidth, 0);
    }

    if (_contentPresenterBorder != null)
    {
      // BeginAnimation with the default handoff replaces any margin animation still running from a
      // previous navigation, so rapid clicks restart the slide.
      _contentPresenterBorder.BeginAnimation(FrameworkElement.MarginProperty, animation);
    }
  }

  /// <summary>
  /// Guarded because Frame.GoBack throws when the back journal is empty, and the command's
  /// can-execute delegate never blocks the call.
  /// </summary>
  private void BackButton_Click()
  {
    if (CanGoBack)
    {
      GoBack();
    }
  }

  /// <summary>
  /// Same guard for the forward journal, which Frame.GoForward needs to be non-empty.
  /// </summary>
  private void ForwardButton_Click()
  {
    if (CanGoForward)
    {
      GoForward();
    }
  }

  #endregion Private Methods


  #region IUXFrameModel Properties

  /// <summary>
  /// Written by UXFrame_Navigated from the navigated Page's Title, so a value set by hand lasts
  /// only until the next navigation.
  /// </summary>
  public string PageTitle
  {
    get { return (string) GetValue(UXFrame.PageTitleProperty); }
    set { SetValue(UXFrame.PageTitleProperty, value); }
  }

  /// <summary>
  /// Changing this flag, like the other five *Visible flags, runs OnVisibilityChanged.
  /// </summary>
  public bool PageTitleVisible
  {
    get { return (bool) GetValue(UXFrame.PageTitleVisibleProperty); }
    set { SetValue(UXFrame.PageTitleVisibleProperty, value); }
  }

  public int PageTitleFontSize
  {
    get { return (int) (GetValue(UXFrame.PageTitleFontSizeProperty)); }
    set { SetValue(UXFrame.PageTitleFontSizeProperty, value); }
  }

  public SolidColorBrush PageTitleColor
  {
    get { return (SolidColorBrush) (GetValue(UXFrame.PageTitleColorProperty)); }
    set { SetValue(UXFrame.PageTitleColorProperty, value); }
  }

  public FontFamily PageTitleFont
  {
    get { return (FontFamily) (GetValue(UXFrame.PageTitleFontProperty)); }
    set { SetValue(UXFrame.PageTitleFontProperty, value); }
  }

  public Geometry BackButtonIcon
  {
    get { return (Geometry) (GetValue(UXFrame.BackButtonIconProperty)); }
    set { SetValue(UXFrame.BackButtonIconProperty, value); }
  }

  public bool BackButtonVisible
  {
    get { return (bool) GetValue(UXFrame.BackButtonVisibleProperty); }
    set { SetValue(UXFrame.BackButtonVisibleProperty, value); }
  }

  public SolidColorBrush BackButtonIconColor
  {
    get { return (SolidColorBrush) (GetValue(UXFrame.BackButtonIconColorProperty)); }
    set { SetValue(UXFrame.BackButtonIconColorProperty, value); }
  }

  public Cursor BackButtonCursor
  {
    get { return (Cursor) (GetValue(UXFrame.BackButtonCursorProperty)); }
    set { SetValue(UXFrame.BackButtonCursorProperty, value); }
  }

  #region OnHoverButton State color properties

  public SolidColorBrush BackButtonDisableColor
  {
    get { return (SolidColorBrush) (GetValue(UXFrame.BackButtonDisableColorProperty)); }
    set { SetValue(UXFrame.BackButtonDisableColorProperty, value); }
  }

  public SolidColorBrush BackButtonHoverColor
  {
    get { return (SolidColorBrush) (GetValue(UXFrame.BackButtonHoverColorProperty)); }
    set { SetValue(UXFrame.BackButtonHoverColorProperty, value); }
  }

  public SolidColorBrush BackButtonPressedColor
  {
    get { return (SolidColorBrush) (GetValue(UXFrame.BackButtonPressedColorProperty)); }
    set { SetValue(UXFrame.BackButtonPressedColorProperty, value); }
  }

  #endregion OnHoverButton State color properties

  public Geometry ForwardButtonIcon
  {
    get { return (Geometry) (GetValue(UXFrame.ForwardButtonIconProperty)); }
    set { SetValue(UXFrame.ForwardButtonIconProperty, value); }
  }

  public bool ForwardButtonVisible
  {
    get { return (bool) GetValue(UXFrame.ForwardButtonVisibleProperty); }
    set { SetValue(UXFrame.ForwardButtonVisibleProperty, value); }
  }

  public SolidColorBrush ForwardButtonIconColor
  {
    get { return (SolidColorBrush) (GetValue(UXFrame.ForwardButtonIconColorProperty)); }
    set { SetValue(UXFrame.ForwardButtonIconColorProperty, value); }
  }

  #region OnHoverButton State color properties

  public SolidColorBrush ForwardButtonDisableColor
  {
    get { return (SolidColorBrush) (GetValue(UXFrame.ForwardButtonDisableColorProperty)); }
    set { SetValue(UXFrame.ForwardButtonDisableColorProperty, value); }
  }

  public SolidColorBrush ForwardButtonHoverColor
  {
    get { return (SolidColorBrush) (GetValue(UXFrame.ForwardButtonHoverColorProperty)); }
    set { SetValue(UXFrame.ForwardButtonHoverColorProperty, value); }
  }

  public SolidColorBrush ForwardButtonPressedColor
  {
    get { return (SolidColorBrush) (GetValue(UXFrame.ForwardButtonPressedColorProperty)); }
    set { SetValue(UXFrame.ForwardButtonPressedColorProperty, value); }
  }

  #endregion OnHoverButton State color properties

  #region Info Icon

  public Geometry InfoButtonIcon
  {
    get { return (Geometry) (GetValue(UXFrame.InfoButtonIconProperty)); }
    set { SetValue(UXFrame.InfoButtonIconProperty, value); }
  }

  public bool InfoButtonVisible
  {
    get { return (bool) GetValue(UXFrame.InfoButtonVisibleProperty); }
    set { SetValue(UXFrame.InfoButtonVisibleProperty, value); }
  }

  public SolidColorBrush InfoButtonIconColor
  {
    get { return (SolidColorBrush) GetValue(UXFrame.InfoButtonIconColorProperty); }
    set { SetValue(UXFrame.InfoButtonIconColorProperty, value); }
  }

  public Cursor InfoButtonCursor
  {
    get { return (Cursor) GetValue(UXFrame.InfoButtonCursorProperty); }
    set { SetValue(UXFrame.InfoButtonCursorProperty, value); }
  }

  # region OnHoverButton State color properties

  public SolidColorBrush InfoButtonDisableColor
  {
    get { return (SolidColorBrush) (GetValue(UXFrame.InfoButtonDisableColorProperty)); }
    set { SetValue(UXFrame.InfoButtonDisableColorProperty, value); }
  }

  public SolidColorBrush InfoButtonHoverColor
  {
    get { return (SolidColorBrush) (GetValue(UXFrame.InfoButtonHoverColorProperty)); }
    set { SetValue(UXFrame.InfoButtonHoverColorProperty, value); }
  }

  public SolidColorBrush InfoButtonPressedColor
  {
    get { return (SolidColorBrush) (GetValue(UXFrame.InfoButtonPressedColorProperty)); }
    set { SetValue(UXFrame.InfoButtonPressedColorProperty, value); }
  }

  # endregion OnHoverButton State color properties

  /// <summary>
  /// Assigned from IconUpdateModel.IconClickCommand by SetIconRelatedBindings. The getter cast
  /// returns null when nothing is set.
  /// </summary>
  public ICommand? InfoButtonClickCommand
  {
    get { return (ICommand) (GetValue(UXFrame.InfoButtonClickCommandProperty)); }
    set { SetValue(UXFrame.InfoButtonClickCommandProperty, value); }
  }

  public object? InfoButtonClickCommandParameter
  {
    get { return GetValue(UXFrame.InfoButtonClickCommandParameterProperty); }
    set { SetValue(UXFrame.InfoButtonClickCommandParameterProperty, value); }
  }

  #endregion Info Icon

  public Geometry MenuIcon
  {
    get { return (Geometry) (GetValue(UXFrame.MenuIconProperty)); }
    set { SetValue(UXFrame.MenuIconProperty, value); }
  }

  public bool MenuVisible
  {
    get { return (bool) GetValue(UXFrame.MenuVisibleProperty); }
    set { SetValue(UXFrame.MenuVisibleProperty, value); }
  }

  public SolidColorBrush MenuIconColor
  {
    get { return (SolidColorBrush) (GetValue(UXFrame.MenuIconColorProperty)); }
    set { SetValue(UXFrame.MenuIconColorProperty, value); }
  }

  public int HeaderHeight
  {
    get { return (int) (GetValue(UXFrame.HeaderHeightProperty)); }
    set { SetValue(UXFrame.HeaderHeightProperty, value); }
  }

  /// <summary>
  /// Shared change callback for all six *Visible properties. The frame's NavigationUIVisibility
  /// becomes Visible while at least one flag is true and Hidden when all are false. For example,
  /// turning on MenuVisible alone shows it, and turning it off again with every other flag still
  /// false hides it.
  /// </summary>
  private static void OnVisibilityChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
  {
    if (depObj == null)
    {
      return;
    }
    // A direct cast: the callback is registered only on properties owned by UXFrame, so the object
    // is always a UXFrame.
    UXFrame uxFrame = (UXFrame) depObj;

    if (uxFrame.BackButtonVisible || uxFrame.ForwardButtonVisible || uxFrame.MenuVisible || uxFrame.PageTitleVisible || uxFrame.CustomContentVisible || uxFrame.InfoButtonVisible)
    {
      uxFrame.NavigationUIVisibility = NavigationUIVisibility.Visible;
    }
    else
    {
      uxFrame.NavigationUIVisibility = NavigationUIVisibility.Hidden;
    }
  }

  public SolidColorBrush HeaderBorderBrush
  {
    get { return (SolidColorBrush) (GetValue(HeaderBorderBrushProperty)); }
    set { SetValue(HeaderBorderBrushProperty, value); }
  }

  public SolidColorBrush ContentBorderBrush
  {
    get { return (SolidColorBrush) (GetValue(ContentBorderBrushProperty)); }
    set { SetValue(ContentBorderBrushProperty, value); }
  }

  /// <summary>
  /// Any UIElement shown in the header area. Its visibility is controlled separately by
  /// CustomContentVisible.
  /// </summary>
  public UIElement CustomContent
  {
    get { return (UIElement) GetValue(CustomContentProperty); }
    set { SetValue(CustomContentProperty, value); }
  }

  public bool CustomContentVisible
  {
    get { return (bool) GetValue(CustomContentVisibleProperty); }
    set { SetValue(CustomContentVisibleProperty, value); }
  }

  /// <summary>
  /// Hides the inherited Control.Background with a separate dependency property. Code that holds
  /// this object as a Control or Frame reads and writes the base property, not this one.
  /// </summary>
  public SolidColorBrush Background
  {
    get { return (SolidColorBrush) GetValue(UXFrame.BackgroundProperty); }
    set { SetValue(UXFrame.BackgroundProperty, value); }
  }

  public double IconWidth
  {
    get { return (double) (GetValue(UXFrame.IconWidthProperty)); }
    set { SetValue(UXFrame.IconWidthProperty, value); }
  }

  public double IconHeight
  {
    get { return (double) (GetValue(UXFrame.IconHeightProperty)); }
    set { SetValue(UXFrame.IconHeightProperty, value); }
  }

  public double MenuIconWidth
  {
    get { return (double) (GetValue(UXFrame.MenuIconWidthProperty)); }
    set { SetValue(UXFrame.MenuIconWidthProperty, value); }
  }

  public double MenuIconHeight
  {
    get { return (double) (GetValue(UXFrame.MenuIconHeightProperty)); }
    set { SetValue(UXFrame.MenuIconHeightProperty, value); }
  }

  public Cursor MenuCursor
  {
    get { return (Cursor) (GetValue(UXFrame.MenuCursorProperty)); }
    set { SetValue(UXFrame.MenuCursorProperty, value); }
  }

  public double InfoIconWidth
  {
    get { return (double) GetValue(UXFrame.InfoIconWidthProperty); }
    set { SetValue(UXFrame.InfoIconWidthProperty, value); }
  }

  public double InfoIconHeight
  {
    get { return (double) GetValue(UXFrame.InfoIconHeightProperty); }
    set { SetValue(UXFrame.InfoIconHeightProperty, value); }
  }

  #region Accessibility

  /// <summary>
  /// Bound two-way to the icon model's NarrationText by SetIconRelatedBindings.
  /// </summary>
  public string NarrateInfoButton
  {
    get { return (string) GetValue(UXFrame.NarrateInfoButtonProperty); }
    set { SetValue(UXFrame.NarrateInfoButtonProperty, value); }
  }

  public string NarrateBackButton
  {
    get { return (string) GetValue(UXFrame.NarrateBackButtonProperty); }
    set { SetValue(UXFrame.NarrateBackButtonProperty, value); }
  }

  public string NarrateForwardButton
  {
    get { return (string) GetValue(UXFrame.NarrateForwardButtonProperty); }
    set { SetValue(UXFrame.NarrateForwardButtonProperty, value); }
  }

  /// <summary>
  /// Bound to the icon model only when the model's TooltipText was non-empty at binding time.
  /// Otherwise it keeps its own value.
  /// </summary>
  public string ToolTipText
  {
    get { return (string) (GetValue(UXFrame.ToolTipTextProperty)); }
    set { SetValue(UXFrame.ToolTipTextProperty, value); }
  }

  #endregion Accessibility

  #endregion

  #region IUXFrame Properties

  /// <summary>
  /// Bound two-way to the icon model's IconType. Each change runs OnIconTypeChanged.
  /// </summary>
  public UXFrameIconType UXFrameIconType
  {
    get { return (UXFrameIconType) (GetValue(UXFrame.UXFrameIconTypeProperty)); }
    set { SetValue(UXFrame.UXFrameIconTypeProperty, value); }
  }

  #endregion

  #region Dependency Properties

  public static readonly DependencyProperty PageTitleProperty =
    DependencyProperty.Register("PageTitle", typeof(string),
      typeof(UXFrame), new FrameworkPropertyMetadata(""));

  /// <summary>
  /// Registered with OnVisibilityChanged, as are BackButtonVisible, ForwardButtonVisible,
  /// InfoButtonVisible, MenuVisible and CustomContentVisible.
  /// </summary>
  public static readonly DependencyProperty PageTitleVisibleProperty =
    DependencyProperty.Register("PageTitleVisible", typeof(bool),
      typeof(UXFrame), new FrameworkPropertyMetadata(false, OnVisibilityChanged));

  public static readonly DependencyProperty PageTitleFontSizeProperty =
    DependencyProperty.Register("PageTitleFontSize", typeof(int),
      typeof(UXFrame), new PropertyMetadata(DefaultTitleFontSize));

  public static readonly DependencyProperty PageTitleColorProperty =
    DependencyProperty.Register("PageTitleColor", typeof(SolidColorBrush),
      typeof(UXFrame), new PropertyMetadata(DefaultTitleFontColor));

  public static readonly DependencyProperty PageTitleFontProperty =
    DependencyProperty.Register("PageTitleFont", typeof(FontFamily),
      typeof(UXFrame), new PropertyMetadata(DefaultPageTitleFont));

  public static readonly DependencyProperty BackButtonIconProperty =
    DependencyProperty.Register("BackButtonIcon", typeof(Geometry),
      typeof(UXFrame), new FrameworkPropertyMetadata(null));

  public static readonly DependencyProperty BackButtonVisibleProperty =
    DependencyProperty.Register("BackButtonVisible", typeof(bool),
      typeof(UXFrame), new FrameworkPropertyMetadata(false, OnVisibilityChanged));

  public static readonly DependencyProperty BackButtonIconColorProperty =
    DependencyProperty.Register("BackButtonIconColor", typeof(SolidColorBrush),
      typeof(UXFrame), new PropertyMetadata(DefaultBackButtonIconColor));

  public static readonly DependencyProperty BackButtonCursorProperty =
      DependencyProperty.Register("BackButtonCursor", typeof(Cursor),
        typeof(UXFrame), new PropertyMetadata(DefaultCursor));

  #region OnHoverButton State color dependency properties

  public static readonly DependencyProperty BackButtonDisableColorProperty =
    DependencyProperty.Register("BackButtonDisableColor", typeof(SolidColorBrush),
      typeof(UXFrame), new PropertyMetadata(DefaultDisableColor));

  public static readonly DependencyProperty BackButtonHoverColorProperty =
    DependencyProperty.Register("BackButtonHoverColor", typeof(SolidColorBrush),
      typeof(UXFrame), new PropertyMetadata(DefaultOnHoverColor));

  public static readonly DependencyProperty BackButtonPressedColorProperty =
    DependencyProperty.Register("BackButtonPressedColor", typeof(SolidColorBrush),
      typeof(UXFrame), new PropertyMetadata(DefaultButtonPressedColor));

  #endregion OnHoverButton State color dependency properties

  public static readonly DependencyProperty ForwardButtonIconProperty =
    DependencyProperty.Register("ForwardButtonIcon", typeof(Geometry),
      typeof(UXFrame), new FrameworkPropertyMetadata(null));

  public static readonly DependencyProperty ForwardButtonVisibleProperty =
    DependencyProperty.Register("ForwardButtonVisible", typeof(bool),
      typeof(UXFrame), new FrameworkPropertyMetadata(false, OnVisibilityChanged));

  public static readonly DependencyProperty ForwardButtonIconColorProperty =
    DependencyProperty.Register("ForwardButtonIconColor", typeof(SolidColorBrush),
      typeof(UXFrame), new PropertyMetadata(DefaultForwardButtonIconColor));

  #region OnHoverButton State color dependency properties

  public static readonly DependencyProperty ForwardButtonDisableColorProperty =
    DependencyProperty.Register("ForwardButtonDisableColor", typeof(SolidColorBrush),
      typeof(UXFrame), new PropertyMetadata(DefaultDisableColor));

  public static readonly DependencyProperty ForwardButtonHoverColorProperty =
    DependencyProperty.Register("ForwardButtonHoverColor", typeof(SolidColorBrush),
      typeof(UXFrame), new PropertyMetadata(DefaultOnHoverColor));

  public static readonly DependencyProperty ForwardButtonPressedColorProperty =
    DependencyProperty.Register("ForwardButtonPressedColor", typeof(SolidColorBrush),
      typeof(UXFrame), new PropertyMetadata(DefaultButtonPressedColor));

  #endregion OnHoverButton State color dependency properties

  #region InfoButton

  public static readonly DependencyProperty InfoButtonIconProperty =
    DependencyProperty.Register("InfoButtonIcon", typeof(Geometry), typeof(UXFrame), new FrameworkPropertyMetadata(null));

  public static readonly DependencyProperty InfoButtonVisibleProperty =
    DependencyProperty.Register("InfoButtonVisible", typeof(bool), typeof(UXFrame), new FrameworkPropertyMetadata(false, OnVisibilityChanged));

  public static readonly DependencyProperty InfoButtonIconColorProperty =
    DependencyProperty.Register("InfoButtonIconColor", typeof(SolidColorBrush), typeof(UXFrame), new PropertyMetadata(DefaultInfoButtonIconColor));

  public static readonly DependencyProperty InfoButtonCursorProperty =
      DependencyProperty.Register("InfoButtonCursor", typeof(Cursor), typeof(UXFrame), new PropertyMetadata(DefaultCursor));

  #region OnHoverButton State color dependency properties

  public static readonly DependencyProperty InfoButtonDisableColorProperty =
    DependencyProperty.Register("InfoButtonDisableColor", typeof(SolidColorBrush), typeof(UXFrame), new PropertyMetadata(DefaultDisableColor));

  public static readonly DependencyProperty InfoButtonHoverColorProperty =
    DependencyProperty.Register("InfoButtonHoverColor", typeof(SolidColorBrush), typeof(UXFrame), new PropertyMetadata(DefaultOnHoverColor));

  public static readonly DependencyProperty InfoButtonPressedColorProperty =
    DependencyProperty.Register("InfoButtonPressedColor", typeof(SolidColorBrush), typeof(UXFrame), new PropertyMetadata(DefaultButtonPressedColor));

  #endregion OnHoverButton State color dependency properties

  public static readonly DependencyProperty InfoButtonClickCommandProperty =
    DependencyProperty.Register("InfoButtonClickCommand", typeof(ICommand), typeof(UXFrame), new FrameworkPropertyMetadata(null));

  public static readonly DependencyProperty InfoButtonClickCommandParameterProperty =
    DependencyProperty.Register("InfoButtonClickCommandParameter", typeof(object), typeof(UXFrame), new FrameworkPropertyMetadata(null));

  #endregion InfoButton

  public static readonly DependencyProperty MenuIconProperty =
    DependencyProperty.Register("MenuIcon", typeof(Geometry),
      typeof(UXFrame), new FrameworkPropertyMetadata(null));

  public static readonly DependencyProperty MenuVisibleProperty =
    DependencyProperty.Register("MenuVisible", typeof(bool),
      typeof(UXFrame), new FrameworkPropertyMetadata(false, OnVisibilityChanged));

  public static readonly DependencyProperty MenuIconColorProperty =
    DependencyProperty.Register("MenuIconColor", typeof(SolidColorBrush),
      typeof(UXFrame), new PropertyMetadata(DefaultMenuIconColor));

  /// <summary>
  /// Default header height is 46. The type is int, so a XAML value with a fraction fails to
  /// convert.
  /// </summary>
  public static readonly DependencyProperty HeaderHeightProperty =
    DependencyProperty.Register("HeaderHeight", typeof(int),
      typeof(UXFrame), new PropertyMetadata(DefaultHeaderHeight));

  public static readonly DependencyProperty HeaderBorderBrushProperty =
    DependencyProperty.Register("HeaderBorderBrush", typeof(SolidColorBrush),
      typeof(UXFrame), new PropertyMetadata(DefaultHeaderBorderBrush));

  public static readonly DependencyProperty ContentBorderBrushProperty =
    DependencyProperty.Register("ContentBorderBrush", typeof(SolidColorBrush),
      typeof(UXFrame), new PropertyMetadata(DefaultContentBrush));

  public static readonly DependencyProperty CustomContentProperty =
    DependencyProperty.Register("CustomContent", typeof(UIElement),
      typeof(UXFrame), new FrameworkPropertyMetadata(null));

  public static readonly DependencyProperty CustomContentVisibleProperty =
    DependencyProperty.Register("CustomContentVisible", typeof(bool),
      typeof(UXFrame), new FrameworkPropertyMetadata(false, OnVisibilityChanged));

  /// <summary>
  /// Registered under the name Background with UXFrame as owner. It is a different property from
  /// Control.BackgroundProperty, even though XAML that targets UXFrame resolves the name to this
  /// one.
  /// </summary>
  public static readonly DependencyProperty BackgroundProperty =
    DependencyProperty.Register("Background", typeof(SolidColorBrush), typeof(UXFrame), new PropertyMetadata(DefaultBackground));

  public static readonly DependencyProperty IconWidthProperty =
    DependencyProperty.Register("IconWidth", typeof(double), typeof(UXFrame),
      new PropertyMetadata(DefaultIconWidth));

  public static readonly DependencyProperty IconHeightProperty =
    DependencyProperty.Register("IconHeight", typeof(double), typeof(UXFrame),
      new PropertyMetadata(DefaultIconHeight));

  /// <summary>
  /// The menu icon size defaults to the same 30 by 30 as the back and forward icons, but it can be
  /// set on its own.
  /// </summary>
  public static readonly DependencyProperty MenuIconWidthProperty =
    DependencyProperty.Register("MenuIconWidth", typeof(double), typeof(UXFrame),
      new PropertyMetadata(DefaultIconWidth));

  public static readonly DependencyProperty MenuIconHeightProperty =
    DependencyProperty.Register("MenuIconHeight", typeof(double), typeof(UXFrame),
      new PropertyMetadata(DefaultIconHeight));

  public static readonly DependencyProperty MenuCursorProperty =
      DependencyProperty.Register("MenuCursor", typeof(Cursor),
        typeof(UXFrame), new PropertyMetadata(DefaultCursor));


  /// <summary>
  /// The info icon has its own smaller default of 16 by 16.
  /// </summary>
  public static readonly DependencyProperty InfoIconWidthProperty =
    DependencyProperty.Register("InfoIconWidth", typeof(double), typeof(UXFrame), new PropertyMetadata(DefaultInfoIconWidth));

  public static readonly DependencyProperty InfoIconHeightProperty =
    DependencyProperty.Register("InfoIconHeight", typeof(double), typeof(UXFrame), new PropertyMetadata(DefaultInfoIconHeight));

  #region Accessibility

  public static readonly DependencyProperty NarrateInfoButtonProperty =
      DependencyProperty.Register("NarrateInfoButton", typeof(string),
      typeof(UXFrame), new FrameworkPropertyMetadata(string.Empty));

  public static readonly DependencyProperty NarrateBackButtonProperty =
  DependencyProperty.Register("NarrateBackButton", typeof(string),
  typeof(UXFrame), new FrameworkPropertyMetadata(string.Empty));

  public static readonly DependencyProperty NarrateForwardButtonProperty =
  DependencyProperty.Register("NarrateForwardButton", typeof(string),
  typeof(UXFrame), new FrameworkPropertyMetadata(string.Empty));

  public static readonly DependencyProperty ToolTipTextProperty =
    DependencyProperty.Register("ToolTipText", typeof(string),
      typeof(UXFrame), new PropertyMetadata(string.Empty));

  #endregion Accessibility

  #endregion

  #region IUXFrame

  /// <summary>
  /// The metadata supplies only a change callback, so the default is the enum's default value.
  /// </summary>
  public static readonly DependencyProperty UXFrameIconTypeProperty =
    DependencyProperty.Register("UXFrameIconType", typeof(UXFrameIconType), typeof(UXFrame), new PropertyMetadata(OnIconTypeChanged));
  /// <summary>
  /// Ignores changes while no icon model is assigned, so setting UXFrameIconType directly on a
  /// frame without a model does not touch InfoButtonVisible.
  /// </summary>
  private static void OnIconTypeChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
  {
    var uxFrame = depObj as UXFrame;
    if (uxFrame == null || uxFrame.IconUpdateModel == null)
    {
      return;
    }
    // Any icon type other than None shows the info button. Because InfoButtonVisible has its own
    // callback, this also updates NavigationUIVisibility.
    uxFrame.InfoButtonVisible = (uxFrame.UXFrameIconType != UXFrameIconType.None);
  }

  #endregion

  #region Icon Update Interface implementation

  /// <summary>
  /// Routes interface subscriptions to the Frame's own event, so they are raised with the same
  /// arguments this class's handlers receive.
  /// </summary>
  event NavigatedEventHandler IUXFrame.Navigated
  {
    add { base.Navigated += value; }
    remove { base.Navigated -= value; }
  }

  event NavigatingCancelEventHandler IUXFrame.Navigating
  {
    add { base.Navigating += value; }
    remove { base.Navigating -= value; }
  }

  Visibility IUXFrame.Visibility
  {
    get { return base.Visibility; }
    set { base.Visibility = value; }
  }

  /// <summary>
  /// Returns the base result, which is false when the navigation did not start.
  /// </summary>
  bool IUXFrame.Navigate(object content) => base.Navigate(content);

  NavigationUIVisibility IUXFrame.NavigationUIVisibility
  {
    get { return base.NavigationUIVisibility; }
    set { base.NavigationUIVisibility = value; }
  }

  bool IUXFrame.CanGoBack => base.CanGoBack;
  bool IUXFrame.CanGoForward => base.CanGoForward;

  /// <summary>
  /// Forwarded directly, so these members follow Frame's rules, including the exceptions it raises
  /// when no journal entry exists.
  /// </summary>
  JournalEntry IUXFrame.RemoveBackEntry() => base.RemoveBackEntry();
  void IUXFrame.GoBack() => base.GoBack();
  void IUXFrame.GoForward() => base.GoForward();

  IEnumerable IUXFrame.BackStack => base.BackStack;
  #endregion

  #region Public Methods

  /// <summary>
  /// Call after assigning IconUpdateModel. The command is copied once rather than bound, so a later
  /// change to the model's IconClickCommand is not picked up without calling this again.
  /// </summary>
  public void SetIconRelatedBindings()
  {
    if (IconUpdateModel == null)
    {
      return;
    }

    // Union of IconUpdateModel element properties
    InfoButtonClickCommand = IconUpdateModel.IconClickCommand;
    // Two-way with PropertyChanged as the trigger, so a value set on the frame is written back to
    // the model at once, and model changes flow in.
    BindingOperations.SetBinding(this, NarrateInfoButtonProperty, new Binding("NarrationText") { Source = IconUpdateModel, Mode = BindingMode.TwoWay, NotifyOnTargetUpdated = true, NotifyOnSourceUpdated = true, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
    // The check runs only at binding time. A model whose tooltip is empty now but filled later
    // stays unbound until this method is called again.
    if (!string.IsNullOrEmpty(IconUpdateModel.TooltipText))
    {
      BindingOperations.SetBinding(this, ToolTipTextProperty, new Binding("TooltipText") { Source = IconUpdateModel, Mode = BindingMode.TwoWay, NotifyOnTargetUpdated = true, NotifyOnSourceUpdated = true, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
    }
    // Bound last, so the callback it triggers sees the command and narration already set up. Since
    // IconUpdateModel is non-null here, OnIconTypeChanged acts on the bound value.
    BindingOperations.SetBinding(this, UXFrameIconTypeProperty, new Binding("IconType") { Source = IconUpdateModel, Mode = BindingMode.TwoWay, NotifyOnTargetUpdated = true, NotifyOnSourceUpdated = true, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
  }

  /// <summary>
  /// Removes the bindings SetIconRelatedBindings may have set, including the tooltip binding that
  /// may never have been created. Clearing an absent binding does nothing.
  /// </summary>
  public void RemoveIconRelatedBindings()
  {
    // The icon type binding is cleared first, so no later model change can turn the info button on
    // or off while the other bindings are being removed.
    BindingOperations.ClearBinding(this, UXFrameIconTypeProperty);
    BindingOperations.ClearBinding(this, ToolTipTextProperty);
    BindingOperations.ClearBinding(this, NarrateInfoButtonProperty);
    BindingOperations.ClearBinding(this, InfoButtonClickCommandProperty);
  }
  #endregion
}
