namespace DaldeLix.UX.WPF.Dialogs.WPF
{
    using System;

    public interface IUXPopup
    {
        /// <summary>
        /// The timeout (in seconds) for the popup window
        /// </summary>
        double Timeout { get; set; }

        /// <summary>
        /// The open state of the PopUp
        /// </summary>
        bool IsOpen { get; set; }

        /// <summary>
        /// Gets or sets a string value for the popup tag.
        /// </summary>
        string Tag { get; set; }

        /// <summary>
        /// Identifies whether the user explicitly closed the popup or it was closed programmatically.
        /// </summary>
        bool UserClosed { get; }

        /// <summary>
        /// Occurs after a user manually closes a popup with the close button.
        /// </summary>
        event EventHandler Closed;

        /// <summary>Shows a hidden popup with is automatically hide in dedicated time by default 10 seconds</summary>
        void Show();

        /// <summary>Hides the visible but pinned popup for dedicated time by default 10 seconds</summary>
        void Hide();

        /// <summary>Closes the popup window. This action cannot be undone.</summary>
        void Close();
    }
}
