/*
 * Provides the title bar of a UXWindow: a content control whose dependency properties (icon,
 * title, tooltips, button flags, commands, extra controls) feed its template, and whose code acts
 * on the hosting window. The constructor hooks the mouse and Loaded events and binds the close,
 * minimize and maximize window commands to handlers here. OnApplyTemplate picks up the maximize
 * and restore buttons. Loaded then finds the hosting UXWindow and listens to its state changes to
 * swap those two buttons. Until Loaded has found a UXWindow, the window commands, double-click and
 * drag leave the window alone, though close still raises CloseClick.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    ///     This class implements the header for the window.
    /// </summary>
    [TemplatePart(Name = "PART_MaximizeButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_RestoreButton", Type = typeof(Button))]
    [StyleTypedProperty(Property = "WindowHeaderButtonStyle", StyleTargetType = typeof(UXWindowHeaderButton))]
#pragma warning disable CA1506 // Avoid excessive class coupling
	class UXWindowHeader : ContentControl
	{
		/// <summary>
		/// Element shown as the header icon; null by default, so no icon unless one is assigned.
		/// </summary>
		public UIElement Icon
		{
			get { return (UIElement)GetValue(IconProperty); }
			set { SetValue(IconProperty, value); }
		}
		public static readonly DependencyProperty IconProperty =
			DependencyProperty.Register("Icon", typeof(UIElement), typeof(UXWindowHeader), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Optional element placed by the template between title parts; null by default.
		/// </summary>
		public UIElement TitleSeparator
		{
			get { return (UIElement)GetValue(TitleSeparatorProperty); }
			set { SetValue(TitleSeparatorProperty, value); }
		}
		public static readonly DependencyProperty TitleSeparatorProperty =
			DependencyProperty.Register("TitleSeparator", typeof(UIElement), typeof(UXWindowHeader), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Main caption text; defaults to an empty string rather than null.
		/// </summary>
		public string Title
		{
			get { return (string)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
        }
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(UXWindowHeader), new FrameworkPropertyMetadata(""));

		/// <summary>
		/// If the SecondaryText dependency property is set this property will show secondary/smaller text in the header.
		/// </summary>
		public string SecondaryText
		{
			get { return (string)GetValue(SecondaryTextProperty); }
			set { SetValue(SecondaryTextProperty, value); }
		}
		public static readonly DependencyProperty SecondaryTextProperty =
			DependencyProperty.Register("SecondaryText", typeof(string), typeof(UXWindowHeader), new FrameworkPropertyMetadata(""));

		/// <summary>
		/// Optional element for the template to place next to the window buttons; null by default.
		/// </summary>
		public UIElement ControlsSeparator
		{
			get { return (UIElement)GetValue(ControlsSeparatorProperty); }
			set { SetValue(ControlsSeparatorProperty, value); }
		}
		public static readonly DependencyProperty ControlsSeparatorProperty =
			DependencyProperty.Register("ControlsSeparator", typeof(UIElement), typeof(UXWindowHeader), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// If you want to show Maximize icon in header set this property.
		/// </summary>
		public bool HasMaximize
        {
            get { return (bool)GetValue(HasMaximizeProperty); }
            set { SetValue(HasMaximizeProperty, value); }
        }
        public static readonly DependencyProperty HasMaximizeProperty =
            DependencyProperty.Register("HasMaximize", typeof(bool), typeof(UXWindowHeader), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Tooltip texts default to empty strings; the maximize and restore buttons each have their
        /// own, since only one of them is visible at a time.
        /// </summary>
        public string MaximizeTooltip
        {
            get { return (string)GetValue(MaximizeTooltipProperty); }
            set { SetValue(MaximizeTooltipProperty, value); }
        }
        public static readonly DependencyProperty MaximizeTooltipProperty =
            DependencyProperty.Register("MaximizeTooltip", typeof(string), typeof(UXWindowHeader), new FrameworkPropertyMetadata(""));

        public string RestoreTooltip
        {
            get { return (string)GetValue(RestoreTooltipProperty); }
            set { SetValue(RestoreTooltipProperty, value); }
        }
        public static readonly DependencyProperty RestoreTooltipProperty =
            DependencyProperty.Register("RestoreTooltip", typeof(string), typeof(UXWindowHeader), new FrameworkPropertyMetadata(""));

        /// <summary>
        /// Read by Max_CanExecute and by the double-click handler, so clearing it blocks both the
        /// button and double-click toggling; changes re-query command state through
        /// OnIsEnabledChanged.
        /// </summary>
        public bool IsMaximizeEnabled
        {
            get { return (bool)GetValue(IsMaximizeEnabledProperty); }
            set { SetValue(IsMaximizeEnabledProperty, value); }
        }
        public static readonly DependencyProperty IsMaximizeEnabledProperty =
            DependencyProperty.Register("IsMaximizeEnabled", typeof(bool), typeof(UXWindowHeader), new FrameworkPropertyMetadata(true, new PropertyChangedCallback(OnIsEnabledChanged)));

		/// <summary>
		/// If you want to show Minimize icon in header set this property.
		/// </summary>
		public bool HasMinimize
        {
            get { return (bool)GetValue(HasMinimizeProperty); }
            set { SetValue(HasMinimizeProperty, value); }
        }
        public static readonly DependencyProperty HasMinimizeProperty =
            DependencyProperty.Register("HasMinimize", typeof(bool), typeof(UXWindowHeader), new FrameworkPropertyMetadata(true));

        public string MinimizeTooltip
        {
            get { return (string)GetValue(MinimizeTooltipProperty); }
            set { SetValue(MinimizeTooltipProperty, value); }
        }
        public static readonly DependencyProperty MinimizeTooltipProperty =
            DependencyProperty.Register("MinimizeTooltip", typeof(string), typeof(UXWindowHeader), new FrameworkPropertyMetadata(""));

        /// <summary>
        /// Read by Min_CanExecute; like the other enabled flags, a change forces commands to be
        /// re-queried.
        /// </summary>
        public bool IsMinimizeEnabled
        {
            get { return (bool)GetValue(IsMinimizeEnabledProperty); }
            set { SetValue(IsMinimizeEnabledProperty, value); }
        }
        public static readonly DependencyProperty IsMinimizeEnabledProperty =
            DependencyProperty.Register("IsMinimizeEnabled", typeof(bool), typeof(UXWindowHeader), new FrameworkPropertyMetadata(true, new PropertyChangedCallback(OnIsEnabledChanged)));

		/// <summary>
		/// If you want to show Help icon in header set this property.
		/// </summary>
		public bool HasHelp
		{
			get { return (bool)GetValue(HasHelpProperty); }
			set { SetValue(HasHelpProperty, value); }
		}
		public static readonly DependencyProperty HasHelpProperty =
			DependencyProperty.Register("HasHelp", typeof(bool), typeof(UXWindowHeader), new FrameworkPropertyMetadata(true));

		/// <summary>
		/// This is the tooltip shown on the Help button in the header.
		/// </summary>
		public string HelpTooltip
		{
			get { return (string)GetValue(HelpTooltipProperty); }
			set { SetValue(HelpTooltipProperty, value); }
		}
		public static readonly DependencyProperty HelpTooltipProperty =
			DependencyProperty.Register("HelpTooltip", typeof(string), typeof(UXWindowHeader), new FrameworkPropertyMetadata(""));

		/// <summary>
		/// If you want to show Settings icon in header set this property.
		/// </summary>
		public bool HasSettings
		{
			get { return (bool)GetValue(HasSettingsProperty); }
			set { SetValue(HasSettingsProperty, value); }
		}
		public static readonly DependencyProperty HasSettingsProperty =
			DependencyProperty.Register("HasSettings", typeof(bool), typeof(UXWindowHeader), new FrameworkPropertyMetadata(true));

		/// <summary>
		/// This is the tooltip shown on the Settings button when hover over the button.
		/// </summary>
		public string SettingsTooltip
		{
			get { return (string)GetValue(SettingsTooltipProperty); }
			set { SetValue(SettingsTooltipProperty, value); }
		}
		public static readonly DependencyProperty SettingsTooltipProperty =
			DependencyProperty.Register("SettingsTooltip", typeof(string), typeof(UXWindowHeader), new FrameworkPropertyMetadata(""));

		/// <summary>
		/// If you want to show Close icon in header set this property.
		/// </summary>
		public bool HasClose
		{
			get { return (bool)GetValue(HasCloseProperty); }
			set { SetValue(HasCloseProperty, value); }
		}
		public static readonly DependencyProperty HasCloseProperty =
			DependencyProperty.Register("HasClose", typeof(bool), typeof(UXWindowHeader), new FrameworkPropertyMetadata(true));

        public string CloseTooltip
        {
            get { return (string)GetValue(CloseTooltipProperty); }
            set { SetValue(CloseTooltipProperty, value); }
        }
        public static readonly DependencyProperty CloseTooltipProperty =
            DependencyProperty.Register("CloseTooltip", typeof(string), typeof(UXWindowHeader), new FrameworkPropertyMetadata(""));

		/// <summary>
		/// Read by Close_CanExecute; false disables the close command without hiding the button.
		/// </summary>
		public bool IsCloseEnabled
		{
			get { return (bool)GetValue(IsCloseEnabledProperty); }
			set { SetValue(IsCloseEnabledProperty, value); }
		}
		public static readonly DependencyProperty IsCloseEnabledProperty =
			DependencyProperty.Register("IsCloseEnabled", typeof(bool), typeof(UXWindowHeader), new FrameworkPropertyMetadata(true, new PropertyChangedCallback(OnIsEnabledChanged)));

        /// <summary>
        /// Selects which application style the header uses; the callback runs only when the value
        /// actually changes, so the default Light value alone does not trigger a style lookup.
        /// </summary>
        public UXWindowHeaderType WindowHeaderType
        {
            get { return (UXWindowHeaderType)GetValue(WindowHeaderTypeProperty); }
            set { SetValue(WindowHeaderTypeProperty, value); }
        }
        public static readonly DependencyProperty WindowHeaderTypeProperty =
            DependencyProperty.Register("WindowHeaderType", typeof(UXWindowHeaderType), typeof(UXWindowHeader), new FrameworkPropertyMetadata(UXWindowHeaderType.Light, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(OnWindowHeaderTypeChanged)));

		/// <summary>
		/// The registered default is null; the constructor assigns a new collection so each header
		/// has its own list instead of sharing one default instance.
		/// </summary>
		public AdditionalHeaderControls AdditionalControls
		{
			get { return (AdditionalHeaderControls)GetValue(AdditionalControlsProperty); }
			set { SetValue(AdditionalControlsProperty, value); }
		}
		public static readonly DependencyProperty AdditionalControlsProperty =
			DependencyProperty.Register("AdditionalControls", typeof(AdditionalHeaderControls), typeof(UXWindowHeader), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Style for the header buttons; the StyleTypedProperty attribute on the class declares
		/// UXWindowHeaderButton as its target type.
		/// </summary>
		public Style WindowHeaderButtonStyle
		{
			get { return (Style)GetValue(WindowHeaderButtonStyleProperty); }
			set { SetValue(WindowHeaderButtonStyleProperty, value); }
		}
		public static readonly DependencyProperty WindowHeaderButtonStyleProperty =
			DependencyProperty.Register("WindowHeaderButtonStyle", typeof(Style), typeof(UXWindowHeader), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Replaces the whole Style of the header when WindowHeaderType changes: Blue loads
        /// UXBlueWindowHeader, and every other value falls back to UXLightWindowHeader. If the
        /// resource is not found, TryFindResource yields null and the header's Style is cleared.
        /// </summary>
        private static void OnWindowHeaderTypeChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            if (instance is UXWindowHeader header)
            {
                switch (header.WindowHeaderType)
                {
                    case UXWindowHeaderType.Blue:
                        header.Style = Application.Current.TryFindResource("UXBlueWindowHeader") as Style;
                        break;

                 default:
                        header.Style = Application.Current.TryFindResource("UXLightWindowHeader") as Style;
                        break;
                }
            }
        }

        /// <summary>
        /// Shared callback of the three enabled flags. Invalidating makes CommandManager raise
        /// RequerySuggested, so buttons bound to the window commands call CanExecute again at once
        /// instead of waiting for the next input event.
        /// </summary>
        private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CommandManager.InvalidateRequerySuggested();
        }

		// Help command
		public ICommand HelpButtonCommand
		{
			get { return (ICommand)GetValue(HelpButtonCommandProperty); }
			set { SetValue(HelpButtonCommandProperty, value); }
		}
		public static readonly DependencyProperty HelpButtonCommandProperty =
			DependencyProperty.Register("HelpButtonCommand", typeof(ICommand), typeof(UXWindowHeader), new FrameworkPropertyMetadata((ICommand)null));

		public object HelpButtonCommandParameter
		{
			get { return GetValue(HelpButtonCommandParameterProperty); }
			set { SetValue(HelpButtonCommandParameterProperty, value); }
		}
		public static readonly DependencyProperty HelpButtonCommandParameterProperty =
			DependencyProperty.Register("HelpButtonCommandParameter", typeof(object), typeof(UXWindowHeader), new FrameworkPropertyMetadata((object)null));

		// Settings command
		public ICommand SettingsButtonCommand
		{
			get { return (ICommand)GetValue(SettingsButtonCommandProperty); }
			set { SetValue(SettingsButtonCommandProperty, value); }
		}
		public static readonly DependencyProperty SettingsButtonCommandProperty =
			DependencyProperty.Register("SettingsButtonCommand", typeof(ICommand), typeof(UXWindowHeader), new FrameworkPropertyMetadata((ICommand)null));

		public object SettingsButtonCommandParameter
		{
			get { return GetValue(SettingsButtonCommandParameterProperty); }
			set { SetValue(SettingsButtonCommandParameterProperty, value); }
		}
		public static readonly DependencyProperty SettingsButtonCommandParameterProperty =
			DependencyProperty.Register("SettingsButtonCommandParameter", typeof(object), typeof(UXWindowHeader), new FrameworkPropertyMetadata((object)null));

		/// <summary>
		/// Bubbling event raised by Close_Executed before the window is closed; a handler that
		/// marks it handled stops the close.
		/// </summary>
		public static readonly RoutedEvent CloseClickEvent =
			EventManager.RegisterRoutedEvent("CloseClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UXWindowHeader));

		/// <summary>
		/// Attached-event style accessor; objects that are not UIElements are ignored, so nothing
		/// is registered for them.
		/// </summary>
		public static void AddCloseClickHandler(DependencyObject d, RoutedEventHandler handler)
		{
			var uie = d as UIElement;
			if (uie != null)
			{
				uie.AddHandler(CloseClickEvent, handler);
			}
		}

		public static void RemoveCloseClickHandler(DependencyObject d, RoutedEventHandler handler)
		{
			var uie = d as UIElement;
			if (uie != null)
			{
#pragma warning disable MA0091 // Sender should be 'this' when raising event in instance method
				uie.RemoveHandler(CloseClickEvent, handler);
#pragma warning restore MA0091 // Sender should be 'this' when raising event in instance method
			}
		}

		/// <summary>
		/// CLR wrapper over the routed event, letting XAML and code subscribe with the usual event
		/// syntax.
		/// </summary>
		public event RoutedEventHandler CloseClick
		{
			add { AddHandler(CloseClickEvent, value); }
			remove { RemoveHandler(CloseClickEvent, value); }
		}
		
		/// <summary>
		/// Hosting window, set in Header_Loaded; stays null before Loaded or when the host is not a
		/// UXWindow, which is why the window actions check it.
		/// </summary>
		UXWindow _window;
		/// <summary>
		/// Template parts found in OnApplyTemplate; null if the template lacks them or they are not
		/// Buttons.
		/// </summary>
		Button _maximize;
		Button _restore;
		/// <summary>
		/// Environment.TickCount of the last handled double-click, used to delay dragging just
		/// after it.
		/// </summary>
		int _lastDoubleClickTickCount;

		/// <summary>
		/// Milliseconds after a double-click during which MouseMove will not start a drag. Example:
		/// double-click at tick 10000, move at 10100 gives 100, not above 125, so no drag; a move
		/// at 10200 gives 200 and drags. The int subtraction still gives the right gap when
		/// TickCount wraps, since the arithmetic is unchecked.
		/// </summary>
		private const int DOUBLECLICK_MOVE_COOLDOWN_INTERVAL_MS = 125;

		public UXWindowHeader() : base()
		{
			MouseMove += Header_MouseMove;
			MouseDoubleClick += Header_MouseDoubleClick;
			Loaded += Header_Loaded;

			// Bindings sit on the header, so these window commands invoked from buttons inside its
			// template bubble up to the handlers below.
			CommandBindings.Add(new CommandBinding(WindowCommands.CloseCommand, Close_Executed, Close_CanExecute));
			CommandBindings.Add(new CommandBinding(WindowCommands.MinimizeCommand, Min_Executed, Min_CanExecute));
			CommandBindings.Add(new CommandBinding(WindowCommands.MaximizeCommand, Max_Executed, Max_CanExecute));

			// The collection expression builds a fresh AdditionalHeaderControls for this instance.
			AdditionalControls = [];
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// FindName returns null when the part is absent, and the as-cast gives null for a
			// non-Button; EvalMaximizeRestoreVisibility checks both fields before using them.
			_maximize = Template.FindName("PART_MaximizeButton", this) as Button;
			_restore = Template.FindName("PART_RestoreButton", this) as Button;
		}

		protected override AutomationPeer OnCreateAutomationPeer()
		{
			// Supplies this class's own UI Automation peer in place of the default one.
			return new NoOffscreenChildrenAutomationPeer(this);
		}

		void Header_Loaded(object sender, RoutedEventArgs e)
		{
			// GetWindow returns the window containing the header; the as-cast leaves null for any
			// window that is not a UXWindow, and then no state handler is attached.
			_window = Window.GetWindow(this) as UXWindow;
			if (_window != null)
			{
				// Sets the initial button pair at once, since StateChanged only reports later
				// changes.
				EvalMaximizeRestoreVisibility();
				_window.StateChanged += Header_Window_StateChanged;
			}
		}

		void Header_Window_StateChanged(object? sender, EventArgs e)
		{
			EvalMaximizeRestoreVisibility();
		}

		/// <summary>
		/// Shows exactly one of maximize and restore: restore while maximized, maximize otherwise.
		/// Does nothing unless both parts exist.
		/// </summary>
		void EvalMaximizeRestoreVisibility()
		{
			if ((_maximize != null) && (_restore != null))
			{
				// _window is not checked here because both callers only run once a UXWindow has
				// been found.
				if (_window.WindowState == WindowState.Maximized)
				{
					_maximize.Visibility = Visibility.Collapsed;
					_restore.Visibility = Visibility.Visible;
				}
				else
				{
					_maximize.Visibility = Visibility.Visible;
					_restore.Visibility = Visibility.Collapsed;
				}
			}
		}

		/// <summary>
		/// When maximize is disabled the event is left unhandled and nothing changes; otherwise the
		/// tick is stored first so the following mouse moves fall inside the cooldown.
		/// </summary>
		void Header_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (IsMaximizeEnabled)
			{
				_lastDoubleClickTickCount = Environment.TickCount;
				DoMaximizeRestoreWindow();
				e.Handled = true;
			}
		}

		void Header_MouseMove(object sender, MouseEventArgs e)
		{
			// Dragging needs the left button held, which DragMove also requires, and the cooldown
			// since the last double-click must have passed.
			if ((e.LeftButton == MouseButtonState.Pressed) && (
				Environment.TickCount - _lastDoubleClickTickCount > DOUBLECLICK_MOVE_COOLDOWN_INTERVAL_MS))
			{
				if (_window != null)
				{
					// A maximized window is first set to Top 0 and then to Normal, so it leaves
					// the maximized state with its top edge at 0 and DragMove then moves the
					// restored window.
					if (_window.WindowState == WindowState.Maximized)
					{
						_window.Top = 0;
						_window.WindowState = WindowState.Normal;
					}
					// DragMove runs until the left mouse button is released.
					_window.DragMove();
				}
			}
		}

		/// <summary>
		/// Gives CloseClick listeners the first say. If one handles it, or no UXWindow is known,
		/// the window stays open and the command is left unhandled so it can keep routing.
		/// </summary>
		void Close_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			var closeClickEvent = new RoutedEventArgs(CloseClickEvent, this);
			RaiseEvent(closeClickEvent);
			if (!closeClickEvent.Handled && _window != null)
			{
				_window.Close();
				e.Handled = true;
			}

		}

		/// <summary>
		/// Reflects IsCloseEnabled; re-queried whenever that flag changes.
		/// </summary>
		void Close_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = IsCloseEnabled;
		}

		/// <summary>
		/// Minimizes only a known UXWindow; without one the command stays unhandled.
		/// </summary>
		void Min_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			if (_window != null)
			{
				_window.WindowState = WindowState.Minimized;
				e.Handled = true;
			}
		}

		void Min_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = IsMinimizeEnabled;
		}

		/// <summary>
		/// Marks the command handled even when no window is known, in which case the toggle does
		/// nothing.
		/// </summary>
		void Max_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			DoMaximizeRestoreWindow();
			e.Handled = true;
		}

		void Max_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = IsMaximizeEnabled;
		}

		/// <summary>
		/// Toggles by current state: Maximized becomes Normal, while Normal or Minimized becomes
		/// Maximized. The resulting StateChanged then updates the maximize and restore buttons.
		/// </summary>
		void DoMaximizeRestoreWindow()
		{
			if (_window != null)
			{
				if (_window.WindowState == WindowState.Maximized)
				{
					_window.WindowState = WindowState.Normal;
				}
				else
				{
					_window.WindowState = WindowState.Maximized;
				}
			}
		}
	}

	/// <summary>
	/// Freezable collection for Additional controls to be added to the header
	/// </summary>
	class AdditionalHeaderControls : FreezableCollection<Control>
	{
		/// <summary>
		/// Freezable cloning calls this to create an empty instance, so copies of the collection
		/// stay AdditionalHeaderControls rather than a plain FreezableCollection.
		/// </summary>
		protected override Freezable CreateInstanceCore()
		{
			return new AdditionalHeaderControls();
		}
	}
#pragma warning restore CA1506 // Avoid excessive class coupling
}
