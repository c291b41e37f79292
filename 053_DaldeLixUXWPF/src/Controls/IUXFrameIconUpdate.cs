namespace DaldeLix.UX.WPF.Controls
{
    using Models;

    internal interface IUXFrameIconUpdate : IUXFrame
    {
        /// <summary>
        /// Model for using the Icon mechanism of UXFrameControl
        /// </summary>
        ConsoleIconModel IconUpdateModel { get; set; }

        /// <summary>
        /// Adds a binding to an internal value so that it can use the icon mechanism
        /// </summary>
        void SetIconRelatedBindings();
    }
}
