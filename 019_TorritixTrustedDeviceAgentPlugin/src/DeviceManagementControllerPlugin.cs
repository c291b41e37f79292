using System;
using System.Diagnostics;
using System.Reflection;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using DaldeLix.Security.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.DeviceMangementController.Implementations;
using Torritix.TrustedDevice.Agent.Plugin.DeviceMangementController.InternalInterfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.DeviceMangementController
{
    /// <summary>
    /// Device Management Controller Plugin.
    /// This plugin creates device management contexts on top of the legacy device manager plugin.
    /// </summary>
    [Plugin("138FB697-6A19-42FD-9B52-DFD653692F39", "Device Management Controller", Version = PluginVersion)]
    public class DeviceManagementControllerPlugin :
        TrustedDevicePluginBase,
        IDeviceManagementController,
        IDeviceManagementControllerInternal
    {
        /// <summary>
        /// Plugin name.
        /// </summary>
        private const string PluginName = "Device Management Controller";

        /// <summary>
        /// Plugin version.
        /// </summary>
        private const string PluginVersion = "1.0";

        /// <summary>
        /// Log message prefix
        /// </summary>
        private const string PluginLogId = "DMCP";

        /// <summary>
        /// The legacy device manager plugin GUID.
        /// </summary>
        private const string LegacyDeviceManagerPluginId = "57C142BB-8C2B-4F30-AE90-7C648B600412";

        /// <summary>
        /// The local disposed value
        /// </summary>
        private bool _localDisposedValue;

        /// <summary>
        /// The legacy device manager.
        /// </summary>
        private IDeviceManagerPluginLegacy legacyDeviceManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceManagementControllerPlugin" /> class.
        /// </summary>
        /// <param name="agent">The Agent interface passed into the plugin constructor.</param>
        /// <param name="log">Shared log.</param>
        public DeviceManagementControllerPlugin(IAgent agent, ILogHelper log) : base(agent, new Guid("138FB697-6A19-42FD-9B52-DFD653692F39"), log, PluginLogId)
        {
            // GetVersionInfo reads the file version stamped on this assembly. When there is none,
            // the reported version falls back to PluginVersion. PluginApiVersion always stays
            // PluginVersion.
            var fv = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)?.FileVersion;
            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = Guid.Parse("138FB697-6A19-42FD-9B52-DFD653692F39"),
                PluginVersion = fv ?? PluginVersion,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionDeviceManagementController,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceManagementControllerPlugin" /> class.
        /// </summary>
        /// <param name="agent">The agent.</param>
        public DeviceManagementControllerPlugin(IAgent agent) : this(agent, null)
        {
        }

        /// <summary>
        /// Initialize the plugin
        /// We do all the work we need to do to get the plugin ready to use
        /// </summary>
        public override void InitializePlugin()
        {
            InvokeFunction(() =>
            {
                // The legacy interface is looked up only while it is still null. A later
                // InitializePlugin call retries a failed lookup and keeps an interface that was
                // already found.
                if (legacyDeviceManager == null)
                {
                    legacyDeviceManager = AcquireInterfaceFromPlugin<IDeviceManagerPluginLegacy>(LegacyDeviceManagerPluginId);
                    if (legacyDeviceManager == null)
                    {
                        // Initialization still completes without the legacy interface. Contexts
                        // then throw InvalidOperationException from Create and from any member
                        // that needs the legacy manager.
                        LogHelper?.LogError("Could not find DeviceManager plugin legacy interface");
                    }
                }
                // The state is set to Initialized whether or not the legacy interface was found.
                SetManagerState(ManagerState.Initialized);
            });
        }

        /// <summary>
        /// Creates a context using a new communication provider for the specified URI.
        /// </summary>
        /// <param name="managementReferenceBase">A Uri referencing the server; must not be null.</param>
        /// <param name="tenantName">Name of the tenant for bootstrapping.  If empty, the default tenant is used and the other tenant parameters are ignored.</param>
        /// <param name="tenantApiKey">The tenant API key; can be NULL when no tenant name is given.</param>
        /// <param name="tenantId">The tenant id; can be NULL when no tenant name is given.</param>
        /// <param name="verifier">An optional SSL certificate verifier; may be NULL.</param>
        /// <returns>
        /// A <see cref="IDeviceManagementContext" /> instance.
        /// </returns>
        public IDeviceManagementContext CreateContext(Uri managementReferenceBase, ISslCertVerifier verifier = null,
                                                        string tenantName = null,
                                                        string tenantApiKey = null,
                                                        string tenantId = null)
        {
            // Create starts the legacy context and registers the endpoint at once. Argument and
            // lookup exceptions from Create reach the caller, and no context is returned.
            var context = new DeviceManagementContext(this);
            context.Create(managementReferenceBase, verifier, tenantName, tenantApiKey, tenantId);
            return context;
        }

        /// <inheritdoc/>
        public IDeviceManagerPluginLegacy LegacyDeviceManager
        {
            // This is null until InitializePlugin finds the legacy plugin. Contexts check for null
            // before every use.
            get { return legacyDeviceManager; }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (!_localDisposedValue)
            {
                _localDisposedValue = true;
            }
            // Base disposal runs on every call, not just the first one.
            base.Dispose(disposing);
        }
    }
}
