namespace DaldeLix.UX.WPF.Dialogs.WPF
{
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// Defines a popup manager for display UX notifications popup.
    /// </summary>
    public interface IPopupMgr
    {
        /// <summary>
        /// Adds the specified popup message, tag, and mode. Once added, the popup can
        /// be opened from anywhere in the UX.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="showCloseBtn">if set to <c>true</c> show close button otherwise hide close button.</param>
        /// <param name="stayOpen">if set to <c>true</c> stay open else by default take 10 seconds to hide popup. </param>
        /// <param name="timeout">Set popup visibility timeout in seconds</param>
        IUXPopup AddPopup(PopupMode mode, string title, UIElement message, bool showCloseBtn, bool stayOpen, int timeout = 15);

        /// <summary>
        /// Opens the specified popup message, tag, and mode.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="showCloseBtn">if set to <c>true</c> show close button otherwise hide close button.</param>
        /// <param name="stayOpen">if set to <c>true</c> stays open till auto timeout then hides popup by default timeout is 10 seconds. </param>
        IUXPopup OpenPopup(PopupMode mode, string title, UIElement message, bool showCloseBtn, bool stayOpen, int timeout = 15);

        /// <summary>Replaces last message popup by given one.</summary>
        /// <param name="mode">The mode.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="showCloseBtn">if set to <c>true</c> show close button otherwise hide close button.</param>
        IUXPopup ReplaceLast(PopupMode mode, string title, UIElement message, bool showCloseBtn);

        /// <summary>
        /// Replaces popups with the specified tag by given message.
        /// </summary>
        /// <param name="popupTag">The tag for identifying popup window.</param>
        /// <param name="message">The message.</param>
        void Replace(string popupTag, UIElement message);

        RoutedEvent ClosePopupEvent { get; }

        RoutedEvent HidePopupEvent { get; }

        RoutedEvent ShowPopupEvent { get; }

        /// <summary>
        /// Find toast popup ny defined tag
        /// </summary>
        IUXPopup Find(string tag);

        /// <summary>
        /// Finds all popups that contains the provided popup message.
        /// </summary>
        /// <param name="tag">The tag that contains popup information.</param>
        /// <returns>Returns all popups that contains the provided popup information.</returns>
        List<IUXPopup> FindAll(string tag);

        /// <summary>
        /// Refresh and Adjust popups in center as per window position.
        /// </summary>
        void ReadjustPopups();
    }
}
