using System;
using System.Collections.Generic;
using System.Globalization;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.DeviceManager.Common.Discovery;
using DaldeLix.Plugin.DeviceManager.Common.Discovery.Interfaces;
using DaldeLix.Plugin.DeviceManager.Exceptions;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using DaldeLix.Security;

namespace DaldeLix.Plugin.DeviceManager.Common
{
    /// <summary>
    ///     Base class that all device manager implementations derive from.
    /// </summary>
    /// <seealso cref="DaldeLix.Interfaces.IAgentPlugin" />
    public abstract class DeviceManagerBase : BaseAgentPlugin, IDeviceManagerBase 
    {
        /// <summary>
        /// Reader used as the preferred source of the service tag.
        /// </summary>
        private readonly ISmBiosReader _smBiosReader;
        /// <summary>
        /// Service tag of this device
        /// </summary>
        public string ServiceTag { get; internal set; }

        /// <summary>
        /// Device contexts of this device agent
        /// </summary>
        internal Dictionary<IDeviceManagerContext, IDeviceContextManager> DeviceManagers { get; } =
            new Dictionary<IDeviceManagerContext, IDeviceContextManager>();

        /// <summary>
        /// Protected constructor since it is only called through derived classes using MEF.
        /// </summary>
        /// <param name="agent">The agent.</param>
        /// <param name="logId">The log Id.</param>
        /// <param name="smBiosReader">Reader to access SM BIOS table</param>
        protected DeviceManagerBase(IAgent agent, string logId, ISmBiosReader smBiosReader)
            : base(agent, logId)
        {
            // The reader is required because RetrieveServiceTag always builds a service tag reader
            // from it.
            if (smBiosReader == null)
            {
                throw new ArgumentNullException(nameof(smBiosReader));
            }

            _smBiosReader = smBiosReader;
        }

        /// <summary>
        /// Retrieve service tag and logs any transition
        /// </summary>
        /// <param name="devProperties">Vendor specific device properties</param>
        /// <returns>True if this system has a usable service tag</returns>
        protected bool RetrieveServiceTag(IDeviceProperties devProperties)
        {
            // Starts from the tag in the supplied properties and lets the SM BIOS value override
            // it when one is found.
            ServiceTag = devProperties?.ServiceTag;

            var reader = new SmBiosServiceTag(_smBiosReader);
            var serviceTag = reader.GetServiceTag(Log);
            if (!string.IsNullOrEmpty(serviceTag))
            {
                // Case-insensitive, so a tag that differs only in letter case is kept and no
                // change is logged.
                if (string.Compare(ServiceTag, serviceTag, true, CultureInfo.InvariantCulture) != 0)
                {
                    Log.Info("Changing service tag from " + ServiceTag + " to " + serviceTag);
                    ServiceTag = serviceTag;
                }
            }

            // True when either source produced a non-empty tag; an empty BIOS value keeps the
            // properties' tag.
            return !string.IsNullOrEmpty(ServiceTag);
        }

        /// <summary>
        ///     Sets the device properties for a service context.
        /// </summary>
        /// <param name="deviceManagerContext">The service context.</param>
        /// <param name="deviceProperties">The device.</param>
        /// <exception cref="InvalidContextException">Plugin is not configured for this service context</exception>
        public void SetDeviceProperties(IDeviceManagerContext deviceManagerContext, IDeviceProperties deviceProperties)
        {
            // Unlike the other accessors this does not check for null first; a null context makes
            // the dictionary lookup throw ArgumentNullException.
            var context = FindDeviceMangerContext(deviceManagerContext);
            context.DeviceProperties = deviceProperties;
        }

        /// <summary>
        /// Gets the device properties object.
        /// </summary>
        /// <param name="deviceManagerContext">The device service context</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">deviceManagerContext</exception>
        public IDeviceProperties GetDeviceProperties(IDeviceManagerContext deviceManagerContext)
        {
            if (deviceManagerContext == null)
            {
                throw new ArgumentNullException(nameof(deviceManagerContext));
            }
            var context = FindDeviceMangerContext(deviceManagerContext);
            return context.DeviceProperties;
        }

        /// <summary>
        ///     Sets device registration object for a service context. This can null the context
        /// </summary>
        /// <param name="deviceManagerContext">Context to set the properties for</param>
        /// <param name="deviceRegistration">The device registration object</param>
        /// <exception cref="InvalidContextException">Plugin is not configured for this service context</exception>
        public void SetDeviceRegistration(IDeviceManagerContext deviceManagerContext, IDeviceRegistration deviceRegistration)
        {
            if (deviceManagerContext == null)
            {
                throw new ArgumentNullException(nameof(deviceManagerContext));
            }

            var context = FindDeviceMangerContext(deviceManagerContext);
            // Assigning null detaches the current registration and clears the context's
            // registration state.
            context.DeviceRegistration = deviceRegistration;
        }

        /// <summary>
        ///     Gets device registration object for a service context
        /// </summary>
        /// <param name="deviceManagerContext">The service context.</param>
        /// <returns>
        ///     IDeviceRegistration
        /// </returns>
        /// <exception cref="InvalidContextException">Plugin is not configured for this service context</exception>
        public IDeviceRegistration GetDeviceRegistration(IDeviceManagerContext deviceManagerContext)
        {
            if (deviceManagerContext == null)
            {
                throw new ArgumentNullException(nameof(deviceManagerContext));
            }

            var context = FindDeviceMangerContext(deviceManagerContext);
            return context.DeviceRegistration;
        }

        /// <summary>
        /// Returns true if a service context has registered with the server
        /// </summary>
        /// <param name="deviceManagerContext">The device service context</param>
        /// <returns>
        /// <c>true</c> if this instance is registered; otherwise, <c>false</c>.
        /// </returns>
        public bool IsRegistered(IDeviceManagerContext deviceManagerContext)
        {
            if (deviceManagerContext == null)
            {
                throw new ArgumentNullException(nameof(deviceManagerContext));
            }

            var context = FindDeviceMangerContext(deviceManagerContext);
            return context.IsRegistered;
        }

        /// <summary>
        /// Gets the server public key for a service context
        /// </summary>
        /// <param name="deviceManagerContext">The device service context</param>
        /// <returns>
        /// The server public key.
        /// </returns>
        public PinnedArray<byte> ServerPublicKey(IDeviceManagerContext deviceManagerContext)
        {
            if (deviceManagerContext == null)
            {
                throw new ArgumentNullException(nameof(deviceManagerContext));
            }

            var context = FindDeviceMangerContext(deviceManagerContext);
            return context.ServerPublicKey;
        }

        /// <summary>
        /// Gets the agent id for a service context
        /// </summary>
        /// <param name="deviceManagerContext">The device service context</param>
        /// <returns>
        /// The agent id, or <see cref="Guid.Empty"/> if the context is not registered.
        /// </returns>
        public Guid AgentId(IDeviceManagerContext deviceManagerContext)
        {
            if (deviceManagerContext == null)
            {
                throw new ArgumentNullException(nameof(deviceManagerContext));
            }

            var context = FindDeviceMangerContext(deviceManagerContext);
            return context.AgentId;
        }

        /// <summary>
        /// Sets the seed that is used as part of obfuscating PII values
        /// </summary>
        /// <param name="deviceManagerContext">The device service context</param>
        /// <param name="piiObfuscationSeed">The seed value</param>
        /// <exception cref="InvalidContextException">Plugin is not configured for this service context</exception>
        /// <exception cref="ArgumentNullException">Invalid parameter</exception>
        public void SetPiiObfuscationSeed(IDeviceManagerContext deviceManagerContext, PinnedArray<byte> piiObfuscationSeed)
        {
            if (deviceManagerContext == null)
            {
                throw new ArgumentNullException(nameof(deviceManagerContext));
            }
            var context = FindDeviceMangerContext(deviceManagerContext);
            context.PiiObfuscationSeed = piiObfuscationSeed;
        }

        /// <summary>
        /// Finds a service context
        /// </summary>
        /// <param name="deviceManagerContext">The device service context</param>
        /// <returns></returns>
        /// <exception cref="InvalidContextException"></exception>
        internal IDeviceContextManager FindDeviceMangerContext(IDeviceManagerContext deviceManagerContext)
        {
            IDeviceContextManager context = null;
            // The lookup runs under the plugin lock, but the returned context is used after the
            // lock is released.
            lock (SyncObject)
            {
                // Contexts match by the dictionary's key equality, so only contexts already added
                // to DeviceManagers are found.
                if (!DeviceManagers.TryGetValue(deviceManagerContext, out context))
                {
                    Log?.Error($"No DeviceManagerPlugin was found for the given context {deviceManagerContext}");

                    // An unknown context always throws instead of returning null, so callers can
                    // use the result without a null check.
                    throw new InvalidContextException($"No DeviceManagerPlugin was found for the given context {deviceManagerContext}");
                }
            }
            return context;
        }
    }
}
