/*
 * Describes one agent plugin for XML serialization: the root element is AgentPluginInfo, scalar
 * properties become attributes, and ExtendedInfo carries an arbitrary XML element. The constructor
 * sets every string to empty and both flags to false, so a new instance serializes with blank
 * attributes instead of null strings.
 */
using System.Xml;
using System.Xml.Serialization;
namespace DaldeLix.Common
{
    [XmlRoot("AgentPluginInfo")]
    public class AgentPluginInfo
    {
        [XmlAttribute("Name")]
        public string? PluginName { get; set; }
        [XmlAttribute("Guid")]
        public Guid PluginGuid { get; set; }
        [XmlAttribute("Version")]
        public string? PluginVersion { get; set; }
        [XmlAttribute("ApiVersion")]
        public string? PluginApiVersion { get; set; }
        [XmlAttribute("Description")]
        public string? PluginDescription { get; set; }
        [XmlAttribute("Enabled")]
        public bool PluginEnabled { get; set; }
        [XmlAttribute("State")]
        public string? PluginState { get; set; }
        [XmlAttribute("PoliciesEnforced")]
        public bool PoliciesEnforced { get; set; }
        [XmlElement("ExtendedInfo")]
        public XmlNode? ExtendedInfo { get; set; }
        public AgentPluginInfo()
        {
            PluginName = string.Empty;
            PluginVersion = string.Empty;
            PluginDescription = string.Empty;
            PluginApiVersion = string.Empty;
            PluginEnabled = false;
            PluginState = string.Empty;
            PoliciesEnforced = false;
            ExtendedInfo = null;
        }
    }
}
