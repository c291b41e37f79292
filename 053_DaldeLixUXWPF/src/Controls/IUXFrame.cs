/*
 * Internal contract for a navigating frame. It exposes the WPF Navigating and Navigated events,
 * Navigate, and back and forward journal access. It also carries an info button with a command,
 * narration strings for the info, back and forward buttons, custom content and a tooltip.
 * RemoveIconRelatedBindings pairs with SetIconRelatedBindings in IUXFrameIconUpdate.
 */
namespace DaldeLix.UX.WPF.Controls
{
    using System.Collections;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Navigation;

    internal interface IUXFrame
    {
        event NavigatedEventHandler Navigated;
        event NavigatingCancelEventHandler Navigating;
        bool InfoButtonVisible { get; set; }
        ICommand InfoButtonClickCommand { get; set; }
        string NarrateInfoButton { get; set; }
        string NarrateBackButton { get; set; }
        string NarrateForwardButton { get; set; }
        /// <summary>
        /// The Localizability attribute puts Visibility in no localization category and marks it
        /// unreadable, so localization tools leave it alone.
        /// </summary>
        [Localizability(LocalizationCategory.None, Readability = Readability.Unreadable)]
        Visibility Visibility { get; set; }
        UIElement CustomContent { get; set; }
        string ToolTipText { get; set; }
        bool Navigate(object content);
        NavigationUIVisibility NavigationUIVisibility { get; set; }
        bool CanGoBack { get; }
        bool CanGoForward { get; }
        JournalEntry RemoveBackEntry();
        void GoBack();
        void GoForward();
        IEnumerable BackStack { get; }
        void RemoveIconRelatedBindings();
    }
}
