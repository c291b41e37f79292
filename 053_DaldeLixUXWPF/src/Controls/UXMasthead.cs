/*
 * Provides a title bar control whose template buttons change the state of whatever Window
 * currently contains it. The close button does not close anything itself; it is reported as a
 * bubbling routed event. The template parts are looked up in OnApplyTemplate, and any part that is
 * missing or is not a ButtonBase is simply skipped, so a template may leave buttons out. Title and
 * MaximizeButtonVisible are dependency properties for the template to bind to.
 */
namespace DaldeLix.UX.WPF.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// The title bar of a UX window or popup: title, and the minimize, maximize, restore and close buttons of its
    /// template (PART_MinimizeButton, PART_MaximizeButton, PART_RestoreButton, PART_CloseButton), which act on the
    /// window it sits in; the close button raises CloseClick.
    /// </summary>
    [TemplatePart(Name = "PART_MinimizeButton", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_MaximizeButton", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_RestoreButton", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_CloseButton", Type = typeof(ButtonBase))]
    public class UXMasthead : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(UXMasthead), new FrameworkPropertyMetadata(string.Empty));

        public static readonly DependencyProperty MaximizeButtonVisibleProperty =
            DependencyProperty.Register(nameof(MaximizeButtonVisible), typeof(bool), typeof(UXMasthead), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Bubbles, so a handler on the hosting window or any ancestor element receives it and
        /// decides what closing means.
        /// </summary>
        public static readonly RoutedEvent CloseClickEvent =
            EventManager.RegisterRoutedEvent(nameof(CloseClick), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UXMasthead));

        static UXMasthead()
        {
            // Makes WPF look up the default style keyed by this type, which supplies the template
            // with the PART_ buttons.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UXMasthead), new FrameworkPropertyMetadata(typeof(UXMasthead)));
        }

        public event RoutedEventHandler CloseClick
        {
            add => AddHandler(CloseClickEvent, value);
            remove => RemoveHandler(CloseClickEvent, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public bool MaximizeButtonVisible
        {
            get => (bool)GetValue(MaximizeButtonVisibleProperty);
            set => SetValue(MaximizeButtonVisibleProperty, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Each call wires the button found in the template just applied; a later template gets
            // its own buttons wired when it is applied.
            Hook("PART_MinimizeButton", w => w.WindowState = WindowState.Minimized);
            Hook("PART_MaximizeButton", w => w.WindowState = WindowState.Maximized);
            Hook("PART_RestoreButton", w => w.WindowState = WindowState.Normal);
            if (GetTemplateChild("PART_CloseButton") is ButtonBase close)
            {
                // Raised with this masthead as source, so handlers can tell which masthead asked
                // to close.
                close.Click += (s, e) => RaiseEvent(new RoutedEventArgs(CloseClickEvent, this));
            }
        }

        private void Hook(string part, System.Action<Window> action)
        {
            if (GetTemplateChild(part) is ButtonBase button)
            {
                button.Click += (s, e) =>
                {
                    // Resolved at click time rather than when the template is applied, so the
                    // button acts on the window holding the masthead at that moment; with no
                    // enclosing Window the click does nothing.
                    var window = Window.GetWindow(this);
                    if (window != null)
                    {
                        action(window);
                    }
                };
            }
        }
    }
}
