/**
* Defines the policy data used by this plugin.
*/

using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using System;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.EndpointData.Policy
{
    /// <summary>
    /// Encapsulates the policy data definition which is streamed between the policy manager and the plugin(s).
    /// </summary>
    [XmlRoot(PolicyName), Serializable]
    public class EndpointDataPolicy : IPolicyObject
    {
        /// <summary>
        /// The Endpoint Data policy name.
        /// </summary>
        public const string PolicyName = "EndpointDataPolicy";

        /// <summary>
        /// The default delayed startup time.
        /// </summary>
        public const int DefaultDelayedStartup = 3;

        /// <summary>
        /// Log the policy properties.
        /// </summary>
        /// <param name="logHelper">For logging</param>
        public void LogPolicyValues(ILogHelper logHelper)
        {
            if (logHelper == null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }

            logHelper.LogInfo($"DelayedStartupInMinutes: {DelayedStartupInMinutes}");
        }

        /// <summary>
        /// When the element is missing from the policy XML, the initializer default of 3 minutes
        /// stays.
        /// </summary>
        [XmlElement(nameof(DelayedStartupInMinutes))]
        public int DelayedStartupInMinutes { get; set; } = DefaultDelayedStartup;
    }
}
