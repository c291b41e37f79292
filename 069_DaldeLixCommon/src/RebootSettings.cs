using System.Xml.Serialization;

namespace DaldeLix.Common
{
    /// <summary>
    /// Class for configuring reboot settings
    /// </summary>
    [XmlRoot(ElementName = "RebootSettings")]
    public class RebootSettings
    {
        /// <summary>
        /// Gets or sets the number of times reboot can be delayed by agent.
        /// </summary>
        [XmlAttribute]
        public int NumDelays { get; set; }

        /// <summary>
        /// Gets or sets the sleep time between two consecutive delays in seconds.
        /// </summary>
        [XmlAttribute]
        public int NumSecondsBetweenDelays { get; set; }

        /// <summary>
        /// Gets or sets the time to wait in seconds before initializing a system shutdown
        /// </summary>
        [XmlAttribute]
        public int NumSecondsBeforeShutdown { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public RebootSettings()
        {
            // These defaults also apply when XML deserialization omits an attribute, since
            // XmlSerializer calls this constructor first. With them the reboot can be put off up
            // to 5 times, 300 seconds apart (25 minutes in all), with a 60 second wait before
            // shutdown.
            NumDelays = 5;
            NumSecondsBetweenDelays = 300;
            NumSecondsBeforeShutdown = 60;
        }
    }
}
