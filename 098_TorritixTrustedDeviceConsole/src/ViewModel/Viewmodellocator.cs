using DaldeLix.Common;

namespace Torritix.TrustedDevice.Console.ViewModel
{
    /// <summary>
    /// Represents the class of accessing the view models
    /// </summary>
    public static class ViewModelLocator
    {
        /// <summary>
        /// Gets or sets the log factory.
        /// </summary>
        /// <value>
        /// The log factory.
        /// </value>
        public static ILogFactory LogFactory { get; set; }
    }
}
