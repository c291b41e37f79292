using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA
{
    /// <summary>
    ///     Class used to serialize data used by the IoAPlugin.
    /// </summary>
    [XmlRoot("IoAPluginPersistentData")]
    public class IoAPluginPersistentData
    {
        #region Properties, Indexers

        /// <summary>
        ///     Hash of the IoAPolicy that was applied.
        /// </summary>
        [XmlAttribute]
        public string PolicyHash { get; set; }

        #endregion
    }
}
