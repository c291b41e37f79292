/*
 * Defines an XML-serializable policy document: an AgentPolicies root holding a reboot policy, a
 * sequence number and a list of per-plugin entries. Each entry pairs a plugin id with an opaque
 * data string. Callers read entries through GetPluginPolicy or GetPluginPolicyData and write them
 * through SetPluginPolicyData, which adds a new entry or overwrites the first one with a matching
 * id.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace DaldeLix.Common
{
    [XmlRoot("PluginPolicy")]
    public class PluginPolicy
    {
        [XmlAttribute("Id")]
        public string PluginId;

        [XmlElement("Data")]
        public string PluginData;

        /// <summary>
        /// XmlSerializer needs a parameterless constructor; both fields start empty rather than
        /// null.
        /// </summary>
        public PluginPolicy()
        {
            PluginData = String.Empty;
            PluginId = String.Empty;
        }

        public PluginPolicy(string id, string data)
        {
            PluginId = id;
            PluginData = data;
        }

        /// <summary>
        /// PluginData holds the XML text produced by XmlHelper, not the object itself.
        /// </summary>
        public PluginPolicy(string id, object obj)
        {
            PluginId = id;
            PluginData = XmlHelper.SerializeObjectNoNamespace(obj, null, false);
        }
    }

    [XmlRoot("AgentPolicies")]
    public class AgentPolicies
    {
        [XmlElement("Reboot")] public RebootPolicy RebootPolicy;

        [XmlArray("Plugins")]
        [XmlArrayItem("Plugin")]
        public List<PluginPolicy> PluginPolicies;

        [XmlAttribute("Sequence")]
        public long Sequence { get; set; }

        public AgentPolicies()
        {
            // Stays -1 when the XML has no Sequence attribute.
            Sequence = -1;

            RebootPolicy = new RebootPolicy();
            PluginPolicies = new List<PluginPolicy>();
        }

        /// <summary>
        /// Linear search with ordinal, case-sensitive comparison, so with duplicate ids the first
        /// match wins. Returns null for a null or empty id, a null list or no match.
        /// </summary>
        public PluginPolicy GetPluginPolicy(string pluginId)
        {
            if (PluginPolicies != null && !string.IsNullOrEmpty(pluginId))
            {
                foreach (PluginPolicy policy in PluginPolicies)
                {
                    if (policy.PluginId == pluginId)
                    {
                        return policy;
                    }
                }
            }

            return null;
        }

        public string GetPluginPolicyData(string pluginId)
        {
            if (PluginPolicies != null && !string.IsNullOrEmpty(pluginId))
            {
                foreach (PluginPolicy policy in PluginPolicies)
                {
                    if (policy.PluginId == pluginId)
                    {
                        return policy.PluginData;
                    }
                }
            }

            // A missing entry yields an empty string, so callers can't tell a missing entry from
            // empty data.
            return string.Empty;
        }

        public PluginPolicy SetPluginPolicyData(string pluginId, string pluginData)
        {
            if (string.IsNullOrEmpty(pluginId))
                return null;

            // The public field can be set to null, so the list is recreated before use.
            if (PluginPolicies == null)
            {
                PluginPolicies = new List<PluginPolicy>();
            }

            PluginPolicy pluginPolicy = GetPluginPolicy(pluginId);

            if (pluginPolicy == null)
            {
                // New entries go at the end, so earlier entries keep their order.
                PluginPolicies.Add(pluginPolicy = new PluginPolicy(pluginId, pluginData));
            }
            else
            {
                pluginPolicy.PluginData = pluginData;
            }

            return pluginPolicy;
        }
    }
}
