using CommunityToolkit.Mvvm.Input;

using DaldeLix.UX.WPF.ResourceManager;

using System;
using System.Collections;
using System.Linq;
using System.Windows;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// UXInformationPresenter is a sequence presenter for information screens that requires the back, next and done button controls.
    /// </summary>
    public partial class UXInformationPresenter
    {
        #region Private Constants

        /// <summary>
        /// Default Back button text.
        /// </summary>
        private const string DefaultBackButtonText = "Back";

        /// <summary>
        /// Default Next button text.
        /// </summary>
        private const string DefaultNextButtonText = "Next";

        /// <summary>
        /// Default Done button text.
        /// </summary>
        private const string DefaultDoneButtonText = "Done";

        /// <summary>
        /// Default Selected Index.
        /// </summary>
        private const int DefaultSelectedIndex = 0;

        #endregion

        #region Private Members

        /// <summary>
        /// Next Button used to control what action we need to do if it's target items.
        /// </summary>
        private UXButton _nextButton;

        /// <summary>
        /// Back Button used to control what action we need to do if it's target items.
        /// </summary>
        private UXButton _backButton;

        /// <summary>
        /// Done Button that we required to show at the last screen.
        /// </summary>
        private UXButton _doneButton;

        #endregion


        #region Public Members

        /// <summary>
        /// Gets Back Button Command.
        /// </summary>
        public System.Windows.Input.ICommand BackButtonClickCommand { get; }

        /// <summary>
        /// Gets Next Button Command.
        /// </summary>
        public System.Windows.Input.ICommand NextButtonClickCommand { get; }

        /// <summary>
        /// Gets or sets Back Button Text that we need to show in button.
        /// </summary>
        public string BackButtonText
        {
            get => (string)GetValue(BackButtonTextProperty);

            set => SetValue(BackButtonTextProperty, value);
        }

        /// <summary>
        /// Gets or sets Next Button Text that we need to show in button.
        /// </summary>
        public string NextButtonText
        {
            get => (string)GetValue(NextButtonTextProperty);

            set => SetValue(NextButtonTextProperty, value);
        }

        /// <summary>
        /// Gets or sets Done Button Text that we need to show in button.
        /// </summary>
        public string DoneButtonText
        {
            get => (string)GetValue(DoneButtonTextProperty);

            set => SetValue(DoneButtonTextProperty, value);
        }

        /// <summary>
        /// Gets or sets Selected Index.
        /// </summary>
        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);

            set => SetValue(SelectedIndexProperty, value);
        }

        /// <summary>
        /// Gets or sets Done Button Click Command.
        /// </summary>
        public System.Windows.Input.ICommand DoneButtonClickCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(DoneButtonClickCommandProperty);

            set => SetValue(DoneButtonClickCommandProperty, value);
        }

        /// <summary>
        /// Gets a value indicating whether the Next button is visible.
        /// </summary>
        public bool IsNextButtonVisible
        {
            get => (bool)GetValue(IsNextButtonVisibleProperty);

            private set => SetValue(IsNextButtonVisibleProperty, value);
        }

        /// <summary>
        /// This is the callback to to notify a change in IsNextButtonVisible and based on the same changing IsDoneButtonVisible.
        /// </summary>
        /// <param name="depObj">Dependency Object on which change is applied.</param>
        /// <param name="args">Event arguments of the Changed Event.</param>
        private static void OnNextButtonChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            if (!(depObj is UXInformationPresenter infoObj))
            {
                return;
            }

            // Done is shown exactly when Next is hidden. This runs only when IsNextButtonVisible
            // actually changes, so UpdateButtons sets IsDoneButtonVisible again afterwards to keep
            // the two in step.
            infoObj.IsDoneButtonVisible = !(bool)args.NewValue;
        }

        /// <summary>
        /// Gets a value indicating whether the Back button is visible.
        /// </summary>
        public bool IsBackButtonVisible
        {
            get => (bool)GetValue(IsBackButtonVisibleProperty);

            private set => SetValue(IsBackButtonVisibleProperty, value);
        }

        /// <summary>
        /// Gets a value indicating whether the Done button is visible.
        /// </summary>
        public bool IsDoneButtonVisible
        {
            get => (bool)GetValue(IsDoneButtonVisibleProperty);

            private set => SetValue(IsDoneButtonVisibleProperty, value);
        }

        /// <summary>
        /// property to use fallback value else keep the custom control value.
        /// </summary>
        public bool UseLocalizationManagerFallBackValue
        {
            get => (bool)GetValue(UseLocalizationManagerFallBackValueProperty);

            set => SetValue(UseLocalizationManagerFallBackValueProperty, value);
        }

        /// <summary>
        /// This is the callback that will invoke in case <see cref="UseLocalizationManagerFallBackValueProperty"/> value changes.
        /// </summary>
        /// <param name="d">Object that emits the event.</param>
        /// <param name="e">Event argument.</param>
        private static void OnLocalizationManagerFallBackValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is UXInformationPresenter infoObj))
            {
                return;
            }

            // Coercion reruns only when asked. Turning the fallback on swaps all three captions
            // for the localized defaults, and turning it off brings back the local values, which
            // coercion left in place.
            infoObj.CoerceValue(NextButtonTextProperty);
            infoObj.CoerceValue(BackButtonTextProperty);
            infoObj.CoerceValue(DoneButtonTextProperty);
        }
        #endregion

        /// <summary>
        /// Coerces the Next button text.
        /// </summary>
        /// <param name="d">Object on whom we need to run this callback.</param>
        /// <param name="baseValue">Current Value.</param>
        /// <returns>Coerced Value. Resets to default value else return base value.</returns>
        private static object CoerceNextButtonText(DependencyObject d, object baseValue)
        {
            if (!(d is UXInformationPresenter infoObj))
            {
                return baseValue;
            }

            // While the fallback is on, any caption a caller sets is replaced by the localized
            // default. The caller's value is kept as the base value and shows again once the
            // fallback is off.
            if (infoObj.UseLocalizationManagerFallBackValue)
            {
                return GetDefaultNextButtonText();
            }

            return baseValue;
        }

        /// <summary>
        /// Coerces the Done button text.
        /// </summary>
        /// <param name="d">Object on whom we need to run this callback.</param>
        /// <param name="baseValue">Current Value.</param>
        /// <returns>Coerced Value. Resets to default value else return base value.</returns>
        private static object CoerceDoneButtonText(DependencyObject d, object baseValue)
        {
            if (!(d is UXInformationPresenter infoObj))
            {
                return baseValue;
            }

            if (infoObj.UseLocalizationManagerFallBackValue)
            {
                return GetDefaultDoneButtonText();
            }

            return baseValue;
        }

        /// <summary>
        /// Coerces the Back button text.
        /// </summary>
        /// <param name="d">Object on which we need to run this callback.</param>
        /// <param name="baseValue">Current Value.</param>
        /// <returns>Coerced Value. Resets to default value else return base value.</returns>
        private static object CoerceBackButtonText(DependencyObject d, object baseValue)
        {
            if (!(d is UXInformationPresenter infoObj))
            {
                return baseValue;
            }

            if (infoObj.UseLocalizationManagerFallBackValue)
            {
                return GetDefaultBackButtonText();
            }

            return baseValue;
        }

        /// <summary>
        /// Gets Default Next Button text.
        /// </summary>
        /// <returns>Next Button text.</returns>
        private static string GetDefaultNextButtonText()
        {
            // There is no localization manager or resource manager yet, so the built-in English
            // caption is used.
            if (UxLocalizationManager.Instance == null || UxLocalizationManager.Instance.ResourceManager == null)
            {
                return DefaultNextButtonText;
            }

            var resourceValue = UxLocalizationManager.Instance.ResourceManager.GetString("UXInfoPresenterNextButtonText");
            // Only the Next caption treats whitespace as missing. The Back and Done captions treat
            // only null or empty strings as missing.
            if (string.IsNullOrWhiteSpace(resourceValue))
            {
                return DefaultNextButtonText;
            }

            return resourceValue;
        }

        /// <summary>
        /// Gets Default Done Button text.
        /// </summary>
        /// <returns>Done Button text.</returns>
        private static string GetDefaultDoneButtonText()
        {
            if (UxLocalizationManager.Instance == null || UxLocalizationManager.Instance.ResourceManager == null)
            {
                return DefaultDoneButtonText;
            }

            var resourceValue = UxLocalizationManager.Instance.ResourceManager.GetString("UXInfoPresenterDoneButtonText");
            if (string.IsNullOrEmpty(resourceValue))
            {
                return DefaultDoneButtonText;
            }

            return resourceValue;
        }

        /// <summary>
        /// Gets Default Back Button text.
        /// </summary>
        /// <returns>Back Button text.</returns>       
        private static string GetDefaultBackButtonText()
        {
            if (UxLocalizationManager.Instance == null || UxLocalizationManager.Instance.ResourceManager == null)
            {
                return DefaultBackButtonText;
            }

            var resourceValue = UxLocalizationManager.Instance.ResourceManager.GetString("UXInfoPresenterBackButtonText");
            if (string.IsNullOrEmpty(resourceValue))
            {
                return DefaultBackButtonText;
            }

            return resourceValue;
        }

        /// <summary>
        /// This is the callback to notify a change in the selected index.
        /// </summary>
        /// <param name="depObj">Dependency Object on which change is applied.</param>
        /// <param name="e">Event arguments of the Changed Event.</param>
        private static void OnSelectedIndexPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            if (!(depObj is UXInformationPresenter infoObj))
            {
                return;
            }

            infoObj.UpdateButtons();
        }

        /// <summary>
        /// This is the callback to notify a change ItemsSource in the List.
        /// </summary>
        /// <param name="oldValue">Old ItemsSource value.</param>
        /// <param name="newValue">New ItemsSource value.</param>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            // A new item source changes the item count, so the button visibility is worked out
            // again even when the index stays the same.
            UpdateButtons();
        }

        /// <summary>
        /// Determines whether the items source holds any items.
        /// </summary>
        private bool ContainsItems()
        {
            int? count;
            if (ItemsSource != null)
            {
                if (ItemsSource is IEnumerable list)
                {
                    // OfType<object> counts the items without a typed collection. It enumerates
                    // the whole source on every call, and null elements are not counted.
                    count = list.OfType<object>().Count();
                }
                else
                {
                    count = 0;
                }
            }
            else
            {
                count = 0;
            }

            // count is never null here, so the result depends only on whether the source is empty.
            return count != 0;
        }

        /// <summary>
        /// Action that has to be performed when Next Button is clicked.
        /// </summary>
        private void OnNextButtonClick()
        {
            // SelectedIndex has no upper bound check here. The command depends on the Next button
            // being hidden on the last item. Raising the index runs UpdateButtons, so the
            // visibility tested below already reflects the new page.
            SelectedIndex++;

            // The button fields are filled on Loaded. The visibility and focus calls below assume
            // the template defines UXButton parts named NextButton, BackButton and DoneButton.
            if (_nextButton.Visibility == Visibility.Visible)
            {
                // If a further page exists, focus moves to Back. On the last page focus goes to
                // Done, because Next has just been hidden.
                _backButton.Focus();
                return;
            }

            _doneButton.Focus();
        }

        /// <summary>
        /// Action that has to be performed when Back Button is clicked.
        /// </summary>
        private void OnBackButtonClick()
        {
            // The index is never allowed to drop below zero.
            if (SelectedIndex > 0)
            {
                SelectedIndex--;
            }

            // After going back, focus returns to Next when it is shown. Otherwise focus stays
            // where it was.
            if (_nextButton.Visibility == Visibility.Visible)
            {
                _nextButton.Focus();
            }
        }
    }
}
