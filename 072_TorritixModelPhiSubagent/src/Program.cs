/*
 * Starts one agent process whose identity depends on a compiled-in model flavor. Main first
 * resolves the flavor to a family's GUIDs and names from Constants, then builds a
 * UnifiedAgentConfig from them plus plugin-loading and certificate-validation settings. Last, it
 * hands that config to an Agent and blocks until the agent returns. An unrecognized flavor throws
 * before any config or agent is created, so nothing starts.
 */
using DaldeLix.Agent;
using DaldeLix.Common;
using Torritix.UnifiedAgent.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace Torritix.Model.Phi.Subagent
{
    class Program
    {
        /// <summary>
        /// With this value the chain falls through four tests and matches ModelFlavor_Phi4_INTEL,
        /// so the Phi-4 GUIDs and names are used; any string outside the six constants makes Main
        /// throw.
        /// </summary>
        static string ModelFlavor = "Phi-4-mini-instruct_NPU_OVGAI";

        static void Main()
        {
            // These start unassigned, so the compiler requires every branch of the chain below to
            // set all four or exit, which the final else does by throwing.
            Guid agentGuid, mutexGuid;
            string productName, serviceName;
            // OrdinalIgnoreCase compares character codes without culture rules and ignores case,
            // so a lowercased copy of a constant still matches.
            if (ModelFlavor.Equals(Constants.ModelFlavor_Phi3_5_QC, StringComparison.OrdinalIgnoreCase))
            {
                agentGuid = Constants.Phi3_5_UniqueAgentGuid;
                mutexGuid = Constants.Phi3_5_USerProcessMutexGuid;
                productName = Constants.Phi3_5_ProductName;
                serviceName = Constants.Phi3_5_ServiceName;
            }
            else if (ModelFlavor.Equals(Constants.ModelFlavor_Phi3_5_INTEL, StringComparison.OrdinalIgnoreCase))
            {
                agentGuid = Constants.Phi3_5_UniqueAgentGuid;
                mutexGuid = Constants.Phi3_5_USerProcessMutexGuid;
                productName = Constants.Phi3_5_ProductName;
                serviceName = Constants.Phi3_5_ServiceName;
            }
            else if (ModelFlavor.Equals(Constants.ModelFlavor_Phi3_5_AMD, StringComparison.OrdinalIgnoreCase))
            {
                agentGuid = Constants.Phi3_5_UniqueAgentGuid;
                mutexGuid = Constants.Phi3_5_USerProcessMutexGuid;
                productName = Constants.Phi3_5_ProductName;
                serviceName = Constants.Phi3_5_ServiceName;
            }
            else if (ModelFlavor.Equals(Constants.ModelFlavor_Phi4_QC, StringComparison.OrdinalIgnoreCase))
            {
                agentGuid = Constants.Phi4_UniqueAgentGuid;
                mutexGuid = Constants.Phi4_USerProcessMutexGuid;
                productName = Constants.Phi4_ProductName;
                serviceName = Constants.Phi4_ServiceName;
            }
            else if (ModelFlavor.Equals(Constants.ModelFlavor_Phi4_INTEL, StringComparison.OrdinalIgnoreCase))
            {
                agentGuid = Constants.Phi4_UniqueAgentGuid;
                mutexGuid = Constants.Phi4_USerProcessMutexGuid;
                productName = Constants.Phi4_ProductName;
                serviceName = Constants.Phi4_ServiceName;
            }
            else if (ModelFlavor.Equals(Constants.ModelFlavor_Phi4_AMD, StringComparison.OrdinalIgnoreCase))
            {
                agentGuid = Constants.Phi4_UniqueAgentGuid;
                mutexGuid = Constants.Phi4_USerProcessMutexGuid;
                productName = Constants.Phi4_ProductName;
                serviceName = Constants.Phi4_ServiceName;
            }
            else
            {
                // The exception escapes Main, so the process ends before an Agent is constructed.
                throw new ArgumentException("Invalid ModelFlavor: " + ModelFlavor);
            }

            // ProductVersion is read from the file-version resource of the running assembly's
            // file, so it follows the built binary rather than a constant. LogPrefixName reuses
            // the product name. The four plugin wildcards are file-name patterns, with the last
            // one covering both Phi and Phi4 assemblies. PluginsToPublish lists six fixed GUIDs,
            // the certificate store list has one entry, and three 20-byte arrays are given as
            // valid certificate hashes alongside the RequireUniqueAndValidCertificates schema.
            // AllowUnelevatedExecution is false.
            var config = new UnifiedAgentConfig(agentGuid, mutexGuid)
            {
                ProductName = productName,
                ProductVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion,
                ServiceName = serviceName,
                LogPrefixName = productName,
                PluginWildcards = new[] { "DaldeLix.Plugin.*.dll", "Torritix.UnifiedAgent.*.dll", "Torritix.ModelManagement.Framework.*.dll", "Torritix.Model.Phi*.dll" },
                AutoLoadPlugins = true,
                PluginsToPublish = new List<Guid>
            {
                // Unified Agent Plugins
                new Guid("{8D637EFD-6247-4500-AF5C-67F3A1D5F1A9}"),
                new Guid("{4AE2E232-48C5-4196-9AE6-7DA606DAE4EC}"),
                new Guid("{3E8821F6-42A9-4329-860B-070937995381}"),
                new Guid("{6E5D2251-AB73-4146-A53E-127246EF5C74}"),
                new Guid("{DABF3753-71F7-4706-A4E5-6A786869402E}"),
                new Guid("{9C9D206C-FAA1-427A-A53C-7873A62CBF43}")
            },
                AllowUnelevatedExecution = false,
                PluginValidationSchema = PluginValidationSchema.RequireUniqueAndValidCertificates,
                CertificateStores = new[] { "Torritix Trust" },
                ValidCertificateHashes = new[]
            {
                new byte[] { 0x42, 0xd5, 0xed, 0x33, 0x94, 0xb2, 0x72, 0x67, 0x2d, 0x4a, 0xcc, 0xfb, 0xd7, 0xfe, 0x9f, 0xc8, 0x8b, 0xe8, 0xcf, 0x59 },
                new byte[] { 0x28, 0xaa, 0x7a, 0xe0, 0xe5, 0x3c, 0xf9, 0x52, 0x72, 0x64, 0xd2, 0x77, 0xc2, 0x1d, 0xf3, 0x6f, 0x7f, 0x6e, 0xee, 0xee },
                new byte[] { 0x89, 0xb0, 0xed, 0x0d, 0x53, 0x1c, 0xc5, 0xaf, 0x10, 0x4f, 0xa9, 0xad, 0xdd, 0x8e, 0xbe, 0x91, 0xbb, 0x1e, 0x77, 0xb8 }
            }
            };
            // The using block disposes the agent whether RunAndBlock returns normally or throws.
            using (var agent = new Agent(config))
            {
                // This holds the main thread, so Main, and with it the process, ends only after
                // this call returns.
                agent.RunAndBlock();
            }
        }
    }
}
