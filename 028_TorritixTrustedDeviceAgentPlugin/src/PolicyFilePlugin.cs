using System;
using System.IO;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.PolicyProxy
{
    /// <summary>
    /// The policy of this machine for the static policy provider: the policy groups document (root PolicyGroups)
    /// of the file PolicyGroups.xml in the agent's folder, read at every request; without the file, no policy.
    /// </summary>
    [Plugin(PluginId, PluginName)]
    public class PolicyFilePlugin : BaseAgentPlugin, IStaticPolicyExtender
    {
        public const string PluginId = "A5CD437E-AA76-485B-AF31-AE3647021A8F";
        public const string PluginName = "Policy File Plugin";
        public const string FileName = "PolicyGroups.xml";

        public PolicyFilePlugin(IAgent agent) : base(agent, "POLICYFILE")
        {
        }

        public string GetExtendedPolicy(Type T)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
    }
}
