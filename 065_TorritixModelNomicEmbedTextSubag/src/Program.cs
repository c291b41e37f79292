using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using DaldeLix.Agent;
using DaldeLix.Common;
using Torritix.UnifiedAgent.Common;

namespace Torritix.Model.NomicEmbedText.Subagent;

internal class Program
{
    /// <summary>
    /// The same text also serves as ServiceName and LogPrefixName below. Changing it renames the
    /// log prefix.
    /// </summary>
    private const string ProductName = "Torritix.Model.NomicEmbedText.Subagent";
    /// <summary>
    /// Changing this value changes the service name the agent runs under.
    /// </summary>
    private const string ServiceName = "Torritix.Model.NomicEmbedText.Subagent";

    /// <summary>
    /// 6.Ensure that the GUID values are unique per agent
    /// (client framework and service framework generated these values)
    /// </summary>
    private static readonly Guid UniqueAgentGuid = new Guid("{B549A8F5-02AF-48FB-93E5-F5CA2802C692}");

    /// <summary>
    /// This is kept separate from UniqueAgentGuid and passed as the second constructor argument,
    /// for the user process mutex.
    /// </summary>
    private static readonly Guid UserProcessMutexGuid = new Guid("{46139FC1-1A1A-4FF0-B234-1D1DA44D65CD}");

    private static void Main()
    {
        // The agent's identity comes from the two GUIDs passed here, so reusing either one in
        // another agent would collide with it. ProductVersion is read from this executable's file
        // version resource and is null if that resource has no file version.
        var config = new UnifiedAgentConfig(UniqueAgentGuid, UserProcessMutexGuid)
        {
            ProductName = ProductName,
            ProductVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion,
            ServiceName = ServiceName,
            LogPrefixName = ProductName,
            PluginWildcards = new string[]
            {
                "DaldeLix.Plugin.*.dll",
                "Torritix.UnifiedAgent.*.dll",
                "Torritix.ModelManagement.Framework.*.dll",
                "Torritix.Model.NomicEmbedText*.dll"
            },
            /*
            * Enable auto loading of plugins here, list the plugins
            * to allow only those plugins described to be loaded,
            * all other DLL's in the plugin directory will be rejected
            */
            
            AutoLoadPlugins = true,

            /*
            * providing the Guid values here, it will allow the plugins to send/receive messages with this agent
            * if not given, then plugins can send messages to any agent on the system.
            */
             
            PluginsToPublish = new List<Guid>() { new Guid("{AD4DF020-A6C7-4AEE-9755-0C672442DF05}") }, 
            AllowUnelevatedExecution = false, // by default only elevated mode is allowed to run.
            /* 
        TORRITIX Code Sign
        This code requires the client process running to have been signed by a specific TORRITIX certificate, 
        this ensures that the TORRITIX private key (a secret password) has been used to sign the process you will run this against.
        If validation fails, the process will exit with a notice.
        */
            PluginValidationSchema = PluginValidationSchema.TorritixLoadedPlugin,
            CertificateStores =  new[]{"Torritix Trust"}, // Certificate store that needs to be opened for validation of the plugins
            ValidCertificateHashes = new[]
            {
                new byte[] { 0x42, 0xD5, 0xED, 0x33, 0x94, 0xB2, 0x72, 0x67, 0x2D, 0x4A, 0xCC, 0xFB, 0xD7, 0xFE, 0x9F, 0xC8, 0x8B, 0xE8, 0xCF, 0x59 },
                new byte[] { 0x28, 0xAA, 0x7A, 0xE0, 0xE5, 0x3C, 0xF9, 0x52, 0x72, 0x64, 0xD2, 0x77, 0xC2, 0x1D, 0xF3, 0x6F, 0x7F, 0x6E, 0xEE, 0xEE },
                new byte[] { 0x89, 0xB0, 0xED, 0x0D, 0x53, 0x1C, 0xC5, 0xAF, 0x10, 0x4F, 0xA9, 0xAD, 0xDD, 0x8E, 0xBE, 0x91, 0xBB, 0x1E, 0x77, 0xB8 }
            },
        };

        // The using declaration disposes the agent only after RunAndBlock returns.
        using var agent = new Agent(config);
        // Blocks Main until the agent stops. When Main returns, the process ends.
        agent.RunAndBlock();
    }
}
