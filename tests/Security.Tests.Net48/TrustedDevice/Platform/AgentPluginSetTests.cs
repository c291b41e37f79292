/*
 * Starts an agent that takes its plug-ins only from four named assemblies in the test's base
 * directory and keeps its data and logs in a fresh temporary folder. It finds the policy proxy by
 * interface, and the plug-in manager and the device management controller by GUID. A polling
 * helper re-reads all three states together until the proxy and the manager are Started and the
 * controller is Initialized, or twenty seconds pass. Stopping the agent must then leave the proxy
 * Stopped.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using DaldeLix.Agent;
using DaldeLix.Common;
using DaldeLix.Common.PluginSource;
using Torritix.TrustedDevice.Agent.Plugin.DeviceMangementController;
using Torritix.TrustedDevice.Agent.Plugin.PolicyProxy;
using Torritix.TrustedDevice.Agent.Plugin.TDPM;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Security.Tests.Net48.TrustedDevice.Platform
{
    /// <summary>
    /// The agent loads the plug-ins of the trusted-device service from its folder and starts them: the policy
    /// proxy, the plug-in manager and the device management controller over the legacy device manager.
    /// </summary>
    public class AgentPluginSetTests
    {
        [Fact]
        public void The_agent_starts_the_policy_proxy_the_plugin_manager_and_the_device_management_controller()
        {
            // A new GUID in "N" form (32 hex digits, no hyphens) gives each run its own data and
            // log folder.
            var folder = Path.Combine(Path.GetTempPath(), "plugin-set-" + Guid.NewGuid().ToString("N"));
            var files = new[]
            {
                "Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.dll", "Torritix.TrustedDevice.Agent.Plugin.TDPM.dll",
                "Torritix.TrustedDevice.Agent.Plugin.DeviceMangementController.dll", "DaldeLix.Plugin.DeviceManager.Legacy.dll"
            };
            using (var agent = new Agent(new AgentConfig("Tests", Guid.NewGuid(), Guid.NewGuid())
                   {
                       ProductName = "PluginSetTests", AgentDataDirectory = folder, LogRootFolder = folder, AllowUnelevatedExecution = true,
                       AutoLoadPlugins = false, AllowRegistryPluginLoading = false, PluginValidationSchema = PluginValidationSchema.AllowInvalid,
                       CustomPluginSources = new PluginSourcesBuilder<DaldeLix.Interfaces.IAgentPlugin>(null)
                           .AddDirectory(AppDomain.CurrentDomain.BaseDirectory, files).Build().Cast<IPluginSource>().ToList()
                   }))
            {
                agent.Start();
                var proxy = agent.FindPluginByType<ITrustedDevicePolicyProxy>();
                // With as, a GUID that finds nothing or finds a plug-in of another type yields
                // null, and the null-conditional calls in the wait then keep the condition false
                // instead of throwing.
                var tdpm = agent.FindPluginByGuid(new Guid(TdpmPlugin.PluginId)) as TrustedDevicePluginBase;
                var controller = agent.FindPluginByGuid(new Guid("138FB697-6A19-42FD-9B52-DFD653692F39")) as DeviceManagementControllerPlugin;
                // Fails the test before the casts below if the proxy is null or of another type.
                Assert.IsType<PolicyProxyPlugin>(proxy);
                Assert.True(WaitFor(() => ((TrustedDevicePluginBase)proxy).GetManagerState() == ManagerState.Started &&
                                          tdpm?.GetManagerState() == ManagerState.Started &&
                                          controller?.GetManagerState() == ManagerState.Initialized));
                // Reaching this line means the controller is not null, since a null controller
                // keeps the wait condition false and makes the assertion above fail.
                Assert.NotNull(controller.LegacyDeviceManager);
                agent.Stop();
                Assert.Equal(ManagerState.Stopped, ((TrustedDevicePluginBase)proxy).GetManagerState());
            }
        }

        /// <summary>
        /// Polls every 50 ms for up to 20 s, then checks once more after the deadline, so a
        /// condition that turns true during the last sleep still counts.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (var end = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < end; Thread.Sleep(50))
            {
                if (condition())
                {
                    return true;
                }
            }

            return condition();
        }
    }
}
