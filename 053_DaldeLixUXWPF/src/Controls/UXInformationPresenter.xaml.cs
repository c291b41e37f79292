using CommunityToolkit.Mvvm.Input;

using System.Linq;
using System.Windows;

using System.Windows.Controls;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// UXInformationPresenter Class.
    /// </summary>
    public partial class UXInformationPresenter : ItemsControl
    {
        /// <summary>
        /// Dependency Property for the Back Button Text attribute.
        /// </summary>
        public static readonly DependencyProperty BackButtonTextProperty = System.Windows.DependencyProperty.Register("BackButtonText",
                        typeof(string), typeof(UXInformationPresenter),
                        new FrameworkPropertyMetadata(GetDefaultBackButtonText(),
                            null, CoerceBackButtonText));

        /// <summary>
        /// Dependency Property for the Next Button Text attribute.
        /// </summary>
        public static readonly DependencyProperty NextButtonTextProperty = System.Windows.DependencyProperty.Register("NextButtonText",
                        typeof(string), typeof(UXInformationPresenter),
                        new FrameworkPropertyMetadata(GetDefaultNextButtonText(),
                                                      null, CoerceNextButtonText));

        /// <summary>
        /// Dependency Property for the Done Button text.
        /// </summary>
        public static readonly DependencyProperty DoneButtonTextProperty = System.Windows.DependencyProperty.Register("DoneButtonText",
                        typeof(string), typeof(UXInformationPresenter),
                        new FrameworkPropertyMetadata(GetDefaultDoneButtonText(),
                                                      null, CoerceDoneButtonText));

        /// <summary>
        /// Selected Item Dependency Property.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex",
            typeof(int), typeof(UXInformationPresenter), new PropertyMetadata(DefaultSelectedIndex, OnSelectedIndexPropertyChanged));

        /// <summary>
        /// Dependency Property for the Done Button Click Command attribute.
        /// </summary>
        public static readonly DependencyProperty DoneButtonClickCommandProperty = System.Windows.DependencyProperty.Register("DoneButtonClickCommand",
                        typeof(System.Windows.Input.ICommand), typeof(UXInformationPresenter));

        /// <summary>
        /// Dependency Property for the Next Button Visibility.
        /// </summary>
        public static readonly DependencyProperty IsNextButtonVisibleProperty = DependencyProperty.Register("IsNextButtonVisible",
            typeof(bool), typeof(UXInformationPresenter), new PropertyMetadata(false, OnNextButtonChanged));

        /// <summary>
        /// Dependency Property for the Back Button Visibility.
        /// </summary>
        public static readonly DependencyProperty IsBackButtonVisibleProperty = DependencyProperty.Register("IsBackButtonVisible",
            typeof(bool), typeof(UXInformationPresenter), new PropertyMetadata(false));

        /// <summary>
        /// Dependency Property for the Done Button Visibility.
        /// </summary>
        public static readonly DependencyProperty IsDoneButtonVisibleProperty = DependencyProperty.Register("IsDoneButtonVisible",
            typeof(bool), typeof(UXInformationPresenter), new PropertyMetadata(false));

        /// <summary>
        /// Dependency Property which Use Localized data for Next, Back, Done Button.
        /// </summary>
        public static readonly DependencyProperty UseLocalizationManagerFallBackValueProperty = DependencyProperty.Register("UseLocalizationManagerFallBackValue", typeof(bool), typeof(UXInformationPresenter), new PropertyMetadata(true, OnLocalizationManagerFallBackValueChanged));

        /// <summary>
        /// Initializes static members of the <see cref="UXInformationPresenter" /> class.
        /// </summary>
        static UXInformationPresenter()
        {
            // This ties the control to its default style by type key. The template from that style
            // has to supply the named button parts.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(UXInformationPresenter), new FrameworkPropertyMetadata(typeof(UXInformationPresenter)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UXInformationPresenter" /> class.
        /// </summary>
        public UXInformationPresenter()
        {
            this.InitializeComponent();
            this.Loaded += UXInformationPresenter_Loaded;

            // The commands are plain RelayCommands with no CanExecute. Stopping the user from
            // going past the ends relies on the visibility flags hiding the buttons.
            BackButtonClickCommand = new RelayCommand(OnBackButtonClick);
            NextButtonClickCommand = new RelayCommand(OnNextButtonClick);
        }

        /// <summary>
        /// Called when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UXInformationPresenter_Loaded(object sender, RoutedEventArgs e)
        {
            // GetTemplateChild returns null until the template is applied. The "as" casts also
            // give null when a part is not a UXButton, so the click handlers assume these are set.
            _nextButton = GetTemplateChild("NextButton") as UXButton;
            _backButton = GetTemplateChild("BackButton") as UXButton;
            _doneButton = GetTemplateChild("DoneButton") as UXButton;
        }

        /// <summary>
        /// Determines whether this instance [can execute button action] the specified button type.
        /// </summary>
        /// <param name="buttonType">Associated Button type.</param>
        /// <returns><c>true</c> if this instance [can execute button action] the specified button type; otherwise, <c>false</c>.</returns>
        private bool CanExecuteButton(ButtonType buttonType)
        {
            // With no items, all three buttons are hidden.
            if (!ContainsItems())
            {
                return false;
            }

            switch (buttonType)
            {
                case ButtonType.Back:
                    return (SelectedIndex > 0);

                case ButtonType.Next:
                    // Next is available up to the second-to-last item. For example, with 3 items
                    // Next shows for indexes 0 and 1.
                    return (SelectedIndex < ItemsSource.OfType<object>().Count() - 1);

                case ButtonType.Done:
                    // This reads IsNextButtonVisible, so UpdateButtons must set Next before Done.
                    return !IsNextButtonVisible;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Updates the buttons.
        /// </summary>
        private void UpdateButtons()
        {
            // The order matters: Done is derived from the Next flag set on the line before.
            IsBackButtonVisible = CanExecuteButton(ButtonType.Back);
            IsNextButtonVisible = CanExecuteButton(ButtonType.Next);
            IsDoneButtonVisible = CanExecuteButton(ButtonType.Done);
        }

    }
}
