using System;
using System.Collections.Generic;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using System.Xml.Serialization;
using Torritix.TrustedDevice.Common;

namespace Torritix.TrustedDevice.Agent.Plugin.TDPM.Policy
{
    /// <summary>
    /// This is the TdpmPolicy object - it's doesn't contain all of the settings - it contains
    /// a subset that are handled by the Plugin Policy Helper
    /// </summary>
    [Serializable()]
    [XmlRoot("TdpmPolicy")]
    public class TdpmPolicy : IPolicyObject
    {
        /// <summary>
        /// Name under which this policy is looked up; it matches the XmlRoot element name.
        /// </summary>
        public const string PolicyName = "TdpmPolicy";

        /// <summary>
        /// Milliseconds between status checks. Each controller passes it to Thread.Sleep and adds
        /// it to its wait counter.
        /// </summary>
        [XmlElement("PollingInterval")]
        public int PollingInterval { get; set; }

        /// <summary>
        /// Default wait for a module to appear. Once the module is present, its own start timeout
        /// replaces this value.
        /// </summary>
        [XmlElement("RegistrationTimeout")]
        public int RegistrationTimeout { get; set; }

        [XmlElement("MaximumNumberOfRestarts")]
        public int MaximumNumberOfRestarts { get; set; }

        [XmlElement("DebugInitializationDelayMS")]
        public int DebugInitializationDelayMS { get; set; }

        /// <summary>
        /// Log the policy values
        /// </summary>
        /// <param name="logHelper"></param>
        public void LogPolicyValues(ILogHelper logHelper)
        {
            // Only the per-module entries are logged here, not the numeric settings above.
            this.Plugins.ForEach(p => p.LogPolicyValues(logHelper));
        }

        /// <summary>
        /// Starts as an empty list, so a policy without a Plugins element can still be logged and
        /// iterated.
        /// </summary>
        [XmlArray("Plugins")]
        [XmlArrayItem("Plugin")]
        public List<PluginPolicy> Plugins { get; set; } = new List<PluginPolicy>();
    }

    [Serializable]
    public class PluginPolicy
    {
        /// <summary>
        /// Kept as text. A controller needs a Guid, so the value must parse as one.
        /// </summary>
        [XmlElement("Guid")]
        public string PluginGuid { get; set; } = string.Empty;

        [XmlElement("IsOptional")]
        public bool IsOptional { get; set; }

        /// <summary>
        /// Log Policy Values
        /// </summary>
        /// <param name="logHelper"></param>
        public void LogPolicyValues(ILogHelper logHelper)
        {
            logHelper?.LogDebug("Guid: " + PluginGuid);
            logHelper?.LogDebug($"IsOptional: {IsOptional}");
        }

        public override string ToString()
        {
            return $"{PluginGuid} - optional: {IsOptional}";
        }
    }
}
