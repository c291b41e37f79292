namespace DaldeLix.UX.WPF.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Combo box button
    /// </summary>
    /// <seealso cref="System.Windows.Controls.Button" />
    /// <seealso cref="System.IDisposable" />
    public class UXComboBoxButton : Button, IDisposable
    {
        /// <summary>
        /// <see cref="NarrateComboBoxButtonProperty"/>
        /// </summary>
        public static readonly DependencyProperty NarrateComboBoxButtonProperty =
           DependencyProperty.Register("NarrateComboBoxButton", typeof(string), typeof(UXComboBoxButton), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// <see cref="ComboBoxButtonSemanticColorTypeProperty"/>
        /// </summary>
        public static readonly DependencyProperty ComboBoxButtonSemanticColorTypeProperty =
           DependencyProperty.Register("ComboBoxButtonSemanticColorType", typeof(UXComboBoxButtonSemanticColorType), typeof(UXComboBoxButton), new FrameworkPropertyMetadata(UXComboBoxButtonSemanticColorType.Default));

        /// <summary>
        /// <see cref="IsComboBoxItemFocusProperty"/>
        /// </summary>
        public static readonly DependencyProperty IsComboBoxItemFocusProperty =
            DependencyProperty.Register("IsComboBoxItemFocus", typeof(bool), typeof(UXComboBoxButton), new PropertyMetadata(default(bool)));

        /// <summary>
        /// To detect redundant dispose calls.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// ComboBoxItem for this button instance
        /// </summary>
        private ComboBoxItem _comboBoxItem;

        /// <summary>
        /// Initializes static members of the <see cref="UXComboBoxButton"/> class.
        /// </summary>
        static UXComboBoxButton()
        {
            // Override the metadata to indicate the DefaultStyleKey of the UXComboBoxButton.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UXComboBoxButton), new FrameworkPropertyMetadata(typeof(UXComboBoxButton)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UXComboBoxButton"/> class.
        /// </summary>
        public UXComboBoxButton()
            : base()
        {
            // Event hookup follows the load cycle: Loaded attaches the handlers and Unloaded
            // removes them again.
            this.Loaded += this.UXComboBoxButton_Loaded;
            this.Unloaded += this.UXComboBoxButton_Unloaded;
        }

        /// <summary>
        /// Gets or sects a customized narrator value for the UXComboBoxButton control.
        /// </summary>
        public string NarrateComboBoxButton
        {
            get { return (string)this.GetValue(NarrateComboBoxButtonProperty); }
            set { this.SetValue(NarrateComboBoxButtonProperty, value); }
        }

        /// <summary>
        /// Gets or sets the semantic color for the UXComboBoxButton control.
        /// </summary>
        public UXComboBoxButtonSemanticColorType ComboBoxButtonSemanticColorType
        {
            get { return (UXComboBoxButtonSemanticColorType)this.GetValue(ComboBoxButtonSemanticColorTypeProperty); }
            set { this.SetValue(ComboBoxButtonSemanticColorTypeProperty, value); }
        }

        /// <summary>
        /// Gets the value of is combobox item focus.
        /// </summary>
        public bool IsComboBoxItemFocus
        {
            get { return (bool)this.GetValue(IsComboBoxItemFocusProperty); }
            private set { this.SetValue(IsComboBoxItemFocusProperty, value); }
        }

        /// <summary>
        /// Event handler for Unloaded event.
        /// </summary>
        /// <param name="sender">return by control.</param>
        /// <param name="e">return by EventArgs.</param>
        private void UXComboBoxButton_Unloaded(object sender, RoutedEventArgs e)
        {
            this.UnHookEvents();
        }

        /// <summary>
        /// Performs application-defined tasks associated with releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// UnHook the events to prevent leaks.
        /// </summary>
        private void UnHookEvents()
        {
            // _comboBoxItem is null when the button is a tab stop or sits outside a ComboBoxItem;
            // then only the button's own handler is removed.
            if (this._comboBoxItem != null)
            {
                this._comboBoxItem.GotFocus -= this.ComboBoxItem_GotFocus;
                this._comboBoxItem.LostFocus -= this.ComboBoxItem_LostFocus;
                this._comboBoxItem.KeyDown -= this.ComboBoxItem_KeyDown;
                this._comboBoxItem.Selected -= this.ComboBoxItem_Selected;
                this._comboBoxItem.MouseMove -= this.ComboBoxItem_MouseMove;
                this._comboBoxItem.MouseLeave -= this.ComboBoxItem_MouseLeave;
                this._comboBoxItem.PreviewMouseDown -= this.ComboBoxItem_PreviewMouseDown;
            }

            // Runs even when no item was found, because the button's own focus handler is attached
            // on every Loaded.
            this.GotKeyboardFocus -= this.UXComboBoxButton_GotKeyboardFocus;
        }

        /// <summary>
        /// Event handler for Loaded event.
        /// </summary>
        /// <param name="sender">return by control.</param>
        /// <param name="e">return by EventArgs.</param>
        private void UXComboBoxButton_Loaded(object sender, RoutedEventArgs e)
        {
            // Attached on every Loaded. Unloaded removes it, so repeated load cycles do not stack
            // handlers.
            this.GotKeyboardFocus += this.UXComboBoxButton_GotKeyboardFocus;
            // Only a button that is not itself a tab stop hands focus and keys to its enclosing
            // ComboBoxItem and mirrors that item's state.
            if (!this.IsTabStop)
            {
                // Cached so that UnHookEvents can detach from the same item later.
                this._comboBoxItem = this.GetComboBoxItem(this);
                if (this._comboBoxItem != null)
                {
                    // Both the name override and the event hookup need the item found above.
                    this.HandleOverrideAutomationProperties();
                    this.HookComboBoxItemEvents();
                }
            }
        }

        /// <summary>
        /// Private method to get combobox item.
        /// </summary>
        /// <param name="source">DependencyObject.</param>
        /// <returns>Returns the <see cref="T:ComboBoxItem"/>.</returns>
        private ComboBoxItem GetComboBoxItem(DependencyObject source)
        {
            // Walks up the visual tree from the button itself. The match is on the exact type, so
            // a class derived from ComboBoxItem is passed over. With no match, the walk ends at
            // the root and null is returned.
            if (source == null)
            {
                return null;
            }
            else
            {
                DependencyObject parent = source;
                while (parent.GetType() != typeof(ComboBoxItem))
                {
                    DependencyObject dependencyObject = VisualTreeHelper.GetParent(parent);
                    if (dependencyObject == null)
                    {
                        break;
                    }

                    parent = dependencyObject;
                }

                return parent as ComboBoxItem;
            }
        }

        /// <summary>
        /// Private method to perform override of automation properties
        /// </summary>
        private void HandleOverrideAutomationProperties()
        {
            string automationProperty = this.NarrateComboBoxButton;
            // Null or empty narrator text leaves the item's own automation name untouched.
            if (!string.IsNullOrEmpty(this.NarrateComboBoxButton))
            {
                AutomationProperties.GetName(this._comboBoxItem);
                // The name goes on the item rather than the button, since the item is what takes
                // focus here.
                AutomationProperties.SetName(this._comboBoxItem, automationProperty);
            }
        }

        /// <summary>
        /// Method to hook combobox item events.
        /// </summary>
        private void HookComboBoxItemEvents()
        {
            this._comboBoxItem.GotFocus += this.ComboBoxItem_GotFocus;
            this._comboBoxItem.LostFocus += this.ComboBoxItem_LostFocus;
            this._comboBoxItem.KeyDown += this.ComboBoxItem_KeyDown;
            this._comboBoxItem.Selected += this.ComboBoxItem_Selected;
            this._comboBoxItem.MouseMove += this.ComboBoxItem_MouseMove;
            this._comboBoxItem.MouseLeave += this.ComboBoxItem_MouseLeave;
            this._comboBoxItem.PreviewMouseDown += this.ComboBoxItem_PreviewMouseDown;
        }

        /// <summary>
        /// Event handler for PreviewMouseDown event.
        /// </summary>
        /// <param name="sender">return by control.</param>
        /// <param name="e">return by EventArgs.</param>
        private void ComboBoxItem_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the preview event handled stops the press before it reaches the item or this
            // button, so Click does not fire; the command runs through the Selected handler
            // instead.
            this._comboBoxItem.IsSelected = true;
            e.Handled = true;
        }

        /// <summary>
        /// Event handler for MouseLeave event.
        /// </summary>
        /// <param name="sender">return by control.</param>
        /// <param name="e">return by EventArgs.</param>
        private void ComboBoxItem_MouseLeave(object sender, MouseEventArgs e)
        {
            // Mouse hover and item focus share one flag, so whichever of MouseLeave or LostFocus
            // comes last clears it.
            this.IsComboBoxItemFocus = false;
        }

        /// <summary>
        /// Event handler for MouseMove event.
        /// </summary>
        /// <param name="sender">return by control.</param>
        /// <param name="e">return by EventArgs.</param>
        private void ComboBoxItem_MouseMove(object sender, MouseEventArgs e)
        {
            this.IsComboBoxItemFocus = true;
        }

        /// <summary>
        /// Event handler for Selected event.
        /// </summary>
        /// <param name="sender">return by control.</param>
        /// <param name="e">return by EventArgs.</param>
        private void ComboBoxItem_Selected(object sender, RoutedEventArgs e)
        {
            // Selected is raised only when IsSelected changes to true, so picking the item that is
            // already selected does not run the command again.
            this.Command?.Execute(this.CommandParameter);
        }

        /// <summary>
        /// Event handler for lost focus event.
        /// </summary>
        /// <param name="sender">return by control.</param>
        /// <param name="e">return by EventArgs.</param>
        private void ComboBoxItem_LostFocus(object sender, RoutedEventArgs e)
        {
            this.IsComboBoxItemFocus = false;
        }

        /// <summary>
        /// Event handler for GotFocus event.
        /// </summary>
        /// <param name="sender">return by control.</param>
        /// <param name="e">return by EventArgs.</param>
        private void ComboBoxItem_GotFocus(object sender, RoutedEventArgs e)
        {
            this.IsComboBoxItemFocus = true;
        }

        /// <summary>
        /// Event handler for KeyDown event.
        /// </summary>
        /// <param name="sender">return by control.</param>
        /// <param name="e">return by EventArgs.</param>
        private void ComboBoxItem_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter and Space select the item the same way a mouse press does. Other keys pass
            // through to the combo box.
            if (e.Key == Key.Enter || e.Key == Key.Space)
            {
                this._comboBoxItem.IsSelected = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Event handler for GotKeyboardFocus event.
        /// </summary>
        /// <param name="sender">return by control.</param>
        /// <param name="e">return by EventArgs.</param>
        private void UXComboBoxButton_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The keyboard focus visual appears only when Tab or an arrow key is held as focus
            // arrives, so focus gained by mouse does not show it.
            if (Keyboard.PrimaryDevice.IsKeyDown(Key.Tab) || Keyboard.PrimaryDevice.IsKeyDown(Key.Left) || Keyboard.PrimaryDevice.IsKeyDown(Key.Right) || Keyboard.PrimaryDevice.IsKeyDown(Key.Up) || Keyboard.PrimaryDevice.IsKeyDown(Key.Down))
            {
                // The state name must match a VisualState in the control template. Transitions are
                // skipped.
                VisualStateManager.GoToState(this, "KeyBoardFocused", false);
            }
        }

        /// <summary>
        /// Handle the disposable objects.
        /// </summary>
        /// <param name="disposing">if true, releasing the unmanged resources</param>
        protected virtual void Dispose(bool disposing)
        {
            // Calls after the first one do nothing.
            if (this._disposed)
            {
                return;
            }

            if (disposing)
            {
                // Release the managed resources you added in this derived class here.
                this.UnHookEvents();
                // Unloaded stays subscribed. The Loaded handler is removed so the button does not
                // attach to events again after disposal.
                this.Loaded -= this.UXComboBoxButton_Loaded;
            }

            this._disposed = true;
        }
    }
}
