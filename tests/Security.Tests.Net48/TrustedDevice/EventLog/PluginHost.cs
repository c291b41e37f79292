/*
 * Builds and starts an agent for one test. A new temporary folder is its data and log folder, and
 * it is also set as DALDELIX_DATA and TORRITIX_DATA for the process. Plug-ins come only from the
 * test's base directory: the files the caller names plus the secure storage plug-in. Dispose stops
 * the agent, restores the two variables and deletes the folder unless KEEP is set. WaitFor polls
 * for a condition until a deadline.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DaldeLix.Agent;
using DaldeLix.Common;
using DaldeLix.Common.PluginSource;

namespace Security.Tests.Net48.TrustedDevice.EventLog
{
    /// <summary>
    /// An agent that loads the trusted-device plug-ins (and the secure storage plug-in) from the test folder, its
    /// data kept in a temporary folder.
    /// </summary>
    public sealed class PluginHost : IDisposable
    {
        /// <summary>
        /// Holds each variable's value from before the host changed it, null when it was unset; in
        /// Dispose, SetEnvironmentVariable with null removes the variable again.
        /// </summary>
        private readonly Dictionary<string, string> _previousEnvironment = new Dictionary<string, string>();

        public PluginHost(Action<Agent> beforeStart = null, params string[] pluginFiles)
        {
            Folder = Path.Combine(Path.GetTempPath(), "td-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // These variables belong to the whole process, so two hosts alive at the same time
            // would both point at the last folder set, and the second host would save the first
            // host's folder as the previous value.
            foreach (var variable in new[] { "DALDELIX_DATA", "TORRITIX_DATA" })
            {
                _previousEnvironment[variable] = Environment.GetEnvironmentVariable(variable);
                Environment.SetEnvironmentVariable(variable, Folder);
            }

            // Auto-loading and registry loading are turned off, so the agent's only plug-in source
            // is the base directory limited to the listed files.
            Agent = new Agent(new AgentConfig("Tests", Guid.NewGuid(), Guid.NewGuid())
            {
                ProductName = "TrustedDevice",
                AgentDataDirectory = Folder,
                LogRootFolder = Folder,
                AllowUnelevatedExecution = true,
                AutoLoadPlugins = false,
                AllowRegistryPluginLoading = false,
                CustomPluginSources = new PluginSourcesBuilder<DaldeLix.Interfaces.IAgentPlugin>(null)
                    .AddDirectory(AppDomain.CurrentDomain.BaseDirectory, pluginFiles.Concat(new[] { "DaldeLix.Plugin.SecureStorage.dll" }).ToArray())
                    .Build().Cast<IPluginSource>().ToList(),
                PluginValidationSchema = PluginValidationSchema.AllowInvalid
            });
            // The callback runs after the agent is built but before Start, which is the only point
            // where a caller can change the agent before the plug-ins start.
            beforeStart?.Invoke(Agent);
            Agent.Start();
        }

        public string Folder { get; }

        public Agent Agent { get; }

        /// <summary>
        /// Waits until the condition holds (the plug-ins initialize on their own threads).
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            // Checks the condition every 50 ms; with the default of 20000 ms that is about 400
            // tries. An InvalidOperationException counts as "not yet". After the deadline the
            // condition is checked once more, and any exception from that last check is not
            // caught.
            var end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (DateTime.UtcNow < end)
            {
                try
                {
                    if (condition())
                    {
                        return true;
                    }
                }
                catch (InvalidOperationException)
                {
                }

                Thread.Sleep(50);
            }

            return condition();
        }

        public void Dispose()
        {
            // The agent is stopped and disposed before the environment is restored, so the
            // plug-ins never see the variables change while they are running.
            Agent.Stop();
            Agent.Dispose();
            foreach (var variable in _previousEnvironment)
            {
                Environment.SetEnvironmentVariable(variable.Key, variable.Value);
            }

            try
            {
                // An IOException while deleting leaves the folder in place instead of failing the
                // test; setting KEEP keeps the folder for inspection.
                if (Environment.GetEnvironmentVariable("KEEP") == null) Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
