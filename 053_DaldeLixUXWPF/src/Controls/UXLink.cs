using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// UXLink control.
    /// </summary>
    public class UXLink : Button, IDisposable
    {
        static UXLink()
        {
            // When the icon changes, HasIcon is kept in sync. Templates can then bind to that flag
            // instead of testing for null.
            IconProperty = DependencyProperty.Register("Icon", typeof(Geometry), typeof(UXLink),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, IconChanged));

            HasIconProperty = DependencyProperty.Register("HasIcon", typeof(bool), typeof(UXLink),
                new FrameworkPropertyMetadata(false));

            IconPositionProperty = DependencyProperty.Register("IconPosition", typeof(IconType), typeof(UXLink),
                new FrameworkPropertyMetadata(IconType.None,
                FrameworkPropertyMetadataOptions.AffectsRender));

            LinkTypeProperty = DependencyProperty.Register("LinkType", typeof(UXLinkType), typeof(UXLink),
                new FrameworkPropertyMetadata(UXLinkType.Standalone));

            IsVisitedProperty = DependencyProperty.Register("IsVisited", typeof(bool), typeof(UXLink),
                new FrameworkPropertyMetadata(false));

            LinkSizeProperty = DependencyProperty.Register("LinkSize", typeof(UXLinkSize), typeof(UXLink), new PropertyMetadata(UXLinkSize.Medium));

            LinkColorSchemeProperty = DependencyProperty.Register("LinkColorScheme", typeof(UXLinkColorScheme), typeof(UXLink),
                new FrameworkPropertyMetadata(UXLinkColorScheme.Primary));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(UXLink), new FrameworkPropertyMetadata(typeof(UXLink)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UXLink" /> class.
        /// </summary>
        public UXLink()
        {
            Loaded += UXLink_Loaded;
            Click += UXLink_Click;
        }

        /// <summary>
        /// Triggered when Link/Button is clicked.
        /// </summary>
        /// <param name="sender">Sender of the object.</param>
        /// <param name="e">Event associated with a click action.</param>
        private void UXLink_Click(object sender, RoutedEventArgs e)
        {
            // The link stays marked as visited until the next Loaded event resets it.
            this.IsVisited = true;
        }


        /// <summary>
        /// Triggered when UX interface is loaded.
        /// </summary>
        /// <param name="sender">Sender of the object.</param>
        /// <param name="e">Event associated with a click action.</param>
        private void UXLink_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded runs again every time the control re-enters the visual tree. Each time it
            // clears IsVisited and adds another GotKeyboardFocus handler, so the handler can be
            // attached more than once.
            this.IsVisited = false;
            this.GotKeyboardFocus += UXLink_GotKeyboardFocus;
        }

        /// <summary>
        /// Triggered when the focus is in the link button.
        /// </summary>
        /// <param name="sender">Sender of the object.</param>
        /// <param name="e">Event associated with a click action.</param>
        private void UXLink_GotKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            // The key state is read at the moment focus arrives. This tells keyboard navigation
            // apart from focus given by a mouse click or by code.
            var navigationKeyPressed = System.Windows.Input.Keyboard.PrimaryDevice.IsKeyDown(System.Windows.Input.Key.Tab) ||
                                System.Windows.Input.Keyboard.PrimaryDevice.IsKeyDown(System.Windows.Input.Key.Left) ||
                                System.Windows.Input.Keyboard.PrimaryDevice.IsKeyDown(System.Windows.Input.Key.Right) ||
                                System.Windows.Input.Keyboard.PrimaryDevice.IsKeyDown(System.Windows.Input.Key.Up) ||
                                System.Windows.Input.Keyboard.PrimaryDevice.IsKeyDown(System.Windows.Input.Key.Down);

            // Holding Enter as focus arrives counts as a visit, the same as a click.
            if (System.Windows.Input.Keyboard.PrimaryDevice.IsKeyDown(System.Windows.Input.Key.Enter))
            {
                IsVisited = true;
            }

            if (navigationKeyPressed)
            { 
               // The KeyBoardFocused state is applied without a transition, and only for keyboard
               // navigation. Nothing here leaves that state.
               VisualStateManager.GoToState(this, "KeyBoardFocused", false);
            }
        }

        #region Icon

        /// <summary>
        /// Icon Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IconProperty;

        /// <summary>
        /// Gets or sets icon's geometry.
        /// </summary>
        public Geometry Icon
        {
            get => (Geometry)GetValue(IconProperty);

            set => SetValue(IconProperty, value);
        }

        /// <summary>
        /// Icon Dependency Property changed callback.
        /// </summary>
        /// <param name="instance">Instance of UXLink.</param>
        /// <param name="args">Property change args.</param>
        private static void IconChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            if (instance is UXLink uxLink)
            {
                uxLink.HasIcon = uxLink.Icon != null;
            }
        }
        #endregion

        #region HasIcon

        /// <summary>
        /// HasIcon dependency property.
        /// </summary>
        public static readonly DependencyProperty HasIconProperty;

        /// <summary>
        /// Gets a value indicating if there's an icon.
        /// </summary>
        public bool HasIcon
        {
            get => (bool)GetValue(HasIconProperty);
            private set => SetValue(HasIconProperty, value);
        }

        #endregion

        #region IconPosition

        /// <summary>
        /// IconPosition dependency property.
        /// </summary>
        public static readonly DependencyProperty IconPositionProperty;

        /// <summary>
        /// Gets or sets Icon's possition.
        /// </summary>
        public IconType IconPosition
        {
            get => (IconType)GetValue(IconPositionProperty);
            set => SetValue(IconPositionProperty, value);
        }

        #endregion

        #region LinkType

        /// <summary>
        /// Link type dependency property.
        /// </summary>
        public static readonly DependencyProperty LinkTypeProperty;

        /// <summary>
        /// Gets or sets LinkType.
        /// </summary>
        public UXLinkType LinkType
        {
            get => (UXLinkType)GetValue(LinkTypeProperty);
            set => SetValue(LinkTypeProperty, value);
        }

        #endregion

        #region IsVisited

        /// <summary>
        /// IsVisited dependency property.
        /// </summary>
        public static readonly DependencyProperty IsVisitedProperty;

        /// <summary>
        /// Gets or sets whether the link has been clicked or not.
        /// </summary>
        public bool IsVisited
        {
            get => (bool)GetValue(IsVisitedProperty);
            set => SetValue(IsVisitedProperty, value);
        }

        #endregion

        #region LinkSize

        /// <summary>
        /// Link size dependency property.
        /// </summary>
        public static readonly DependencyProperty LinkSizeProperty;

        /// <summary>
        /// Gets or sets link size property.
        /// </summary>
        public UXLinkSize LinkSize
        {
            get { return (UXLinkSize)GetValue(LinkSizeProperty); }
            set { SetValue(LinkSizeProperty, value); }
        }

        #endregion

        #region Link Color Scheme

        /// <summary>
        /// Link color scheme dependency property.
        /// </summary>
        public static readonly DependencyProperty LinkColorSchemeProperty;

        /// <summary>
        /// Gets or sets link color scheme.
        /// </summary>
        public UXLinkColorScheme LinkColorScheme
        {
            get { return (UXLinkColorScheme)GetValue(LinkColorSchemeProperty); }
            set { SetValue(LinkColorSchemeProperty, value); }
        }

        #endregion
        /// <summary>
        /// Returns UXLink control "AutomationPeer" for semantic support like automation support.
        /// </summary>
        /// <returns>Returns UXLink control "AutomationPeer" for semantic support like automation support.</returns>
        protected override System.Windows.Automation.Peers.AutomationPeer OnCreateAutomationPeer()
        {
            // A custom peer is used so screen readers announce a localized "link" control type
            // instead of the Button type.
            return new UxLinkControlAutomationPeer(this);
        }

        /// <summary>
        /// Disposing the instance.
        /// </summary>
        /// <param name="disposing">True/False.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose only removes the handlers. It does not undo any state the handlers set.
                Loaded -= UXLink_Loaded;
                Click -= UXLink_Click;
                this.GotKeyboardFocus -= UXLink_GotKeyboardFocus;
            }
        }

        /// <summary>
        /// Disposing the instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
