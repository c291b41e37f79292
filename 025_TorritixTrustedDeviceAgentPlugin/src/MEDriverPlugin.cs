using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.MEDriver.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.MEDriver.Policy;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Exceptions;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.TorritixBVInterface;
using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.MEDriver
{
    /// <inheritdoc cref="TrustedDevicePluginBase" />
    /// <summary>
    /// This plugin provides an interface for taking and measurements and sealing them from Trusted Device 
    /// components.
    /// </summary>
    [Plugin(PluginId, PluginName, Version = PluginVersion)]
    public class MEDriverPlugin : TrustedDevicePluginBase, IMEDriverPlugin
    {
        #region Constants

        public const string PluginName = "ME Driver Plugin";
        public const string PluginVersion = "1.0";
        public const string PluginId = "5535CA0E-D09C-4853-A5DA-9A2D868FC96A";
        public const string PluginLogId = "MEDRIVER";
        #endregion Constants

        #region Private Fields

        private IMEDriverLogic _coreLogic;
        private IDriver _biosMeasurement;
        private IRegistryKeyFactory _registryKeyFactory;

        #endregion Private Fields

        #region Public Properties 
        /// <summary>
        /// Set as a side effect of GetSupplementalSpiDeviceId; null whenever the registry holds no
        /// valid value.
        /// </summary>
        public string SupplementalSpiDeviceId { get; set; }
        #endregion Public Properties

        #region Constructors

        /// <inheritdoc />
        /// <summary>
        /// re-creation of constructors in order to get tests to work
        /// </summary>
        public MEDriverPlugin(IAgent agent) : base(agent, new Guid(PluginId), null, PluginLogId)
        {
            // The file version of the assembly is reported as PluginVersion, while the constant
            // "1.0" is reported as the API version.
            string ver = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

            // Always null at this point, so this constructor always creates the default factory;
            // the test constructor overwrites it afterwards.
            if (_registryKeyFactory == null)
            {
                _registryKeyFactory = new RegistryKeyFactory();
            }

            // configure the basic fields required for a plugin to function properly (from the interface)
            PluginInfo = new AgentPluginInfo
            {
                PluginName = MEDriverPlugin.PluginName,
                PluginGuid = PluginGuid,
                PluginVersion = ver,
                PluginApiVersion = MEDriverPlugin.PluginVersion,
                PluginDescription = Resources.PluginDescriptionMEDriver,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };
        }

        /// <summary>
        /// Constructor exposed for unit tests. To be used for mocking dependencies that the base
        /// constructor does not support.
        /// </summary>
        /// <param name="agent"></param>
        /// <param name="coreLogic"></param>
        /// <param name="biosMeasurement"></param>
        public MEDriverPlugin(
            IAgent agent,
            IMEDriverLogic coreLogic,
            IDriver biosMeasurement,
            IRegistryKeyFactory registryKeyFactory) : this(agent)
        {
            // These run after this(agent), so injected mocks replace the defaults; a null
            // coreLogic or biosMeasurement is rebuilt in InitializePlugin.
            _coreLogic = coreLogic;
            _biosMeasurement = biosMeasurement;
            _registryKeyFactory = registryKeyFactory;
        }
        #endregion Constructors


        #region Private Override Methods
        /// <summary>
        /// Reads an optional override for the SPI device ID; every failure or invalid value ends as
        /// null.
        /// </summary>
        private string GetSupplementalSpiDeviceId()
        {
            SupplementalSpiDeviceId = null;

            try
            {
                using (IRegistryKey key = _registryKeyFactory.OpenKey(@"Software\Torritix\TrustedDevice"))
                {
                    string supplementalSpiDeviceId = key.QueryValue<string>("MESpiDeviceId", null);

                    SupplementalSpiDeviceId = !string.IsNullOrEmpty(supplementalSpiDeviceId) ? supplementalSpiDeviceId.Trim() : null;
                    if (!string.IsNullOrEmpty(SupplementalSpiDeviceId))
                    {
                        // Only a trimmed value of exactly four letters or digits is accepted, for
                        // example "A1B2"; anything else is logged and discarded.
                        if (SupplementalSpiDeviceId.Length == 4
                            && SupplementalSpiDeviceId.All(char.IsLetterOrDigit))
                        {
                            LogHelper.LogInfo($"Supplemental SPI Device ID \"{SupplementalSpiDeviceId}\" provided.");
                        }
                        else
                        {
                            LogHelper.LogWarning($"Invalid supplemental SPI Device ID \"{SupplementalSpiDeviceId}\" discarded.");
                            SupplementalSpiDeviceId = null;
                        }
                    }
                    else
                    {
                        SupplementalSpiDeviceId = null;
                    }
                }
            }
            catch(RegistryValueTypeException)
            {
                // Quietly absorb the expected exception.
                SupplementalSpiDeviceId = null;
            }
            catch(KeyNotFoundException)
            {
                // Quietly absorb the expected exception.
                SupplementalSpiDeviceId = null;
            }
            // A missing key or a value of the wrong type is treated the same as no value.
            return SupplementalSpiDeviceId;
        }

        #endregion

        #region Public Override Methods 
        /// <inheritdoc />
        public override void InitializePlugin()
        {
            InvokeFunction(() =>
            {
                LogHelper.LogDebug("InitializePlugin - (begin)");

                // Without a policy the plugin stays in MissingPolicy and the core logic is never
                // created, so RequestMeasurement cannot work until initialization succeeds.
                var policyvalue = GetPolicy();

                // retrieve the policy, if policy not available, then we will log the error and set manager state to MissingPolicy
                if (policyvalue == false)
                {
                    // Possible error in retrieving policy or policy not available, set manager state to missing policy
                    SetManagerState(ManagerState.MissingPolicy);
                    return;
                }
                // else continue
                else
                {
                    // Existing instances are kept, so dependencies injected by the test
                    // constructor survive initialization.
                    _biosMeasurement = _biosMeasurement ?? new Driver(LogHelper);
                    // The supplemental ID is read once here; registry changes after initialization
                    // are not picked up.
                    var spiDeviceMgmt = new TorritixSpiDeviceManagement(GetSupplementalSpiDeviceId());
                    var cryptoHelper = new MECryptoHelper();

                    // Initialize core logic if it's not already
                    _coreLogic = _coreLogic ?? new MEDriverLogic(LogHelper, _biosMeasurement, cryptoHelper, spiDeviceMgmt);

                    SetManagerState(ManagerState.Active);
                }

                LogHelper.LogDebug("InitializePlugin - (end)");
            });
        }
        
        /// <summary>
        /// Retrieve the policy from the Policy Proxy plugin
        /// </summary>
        /// <returns>Returns true if successfully retrieved the policy, false otherwise</returns>
        public bool GetPolicy()
        {
            // Returns true only when the proxy exists, reports a policy, and yields a non-null
            // MEDriverPolicy; every other path logs and returns false.
            return InvokeFunction(() =>
            {
                LogHelper.LogDebug("GetPolicy - (begin)");

                // Get reference to the policy proxy
                var policyProxy = GetPolicyProxy();

                if (policyProxy != null)
                {
                    // If policy is available, process it
                    if (policyProxy.PolicyAvailable)
                    {
                        // Get the policy
                        var meDriverPolicy = policyProxy.GetPolicy<MEDriverPolicy>(MEDriverPolicy.PolicyName);

                        // If the policy isn't null get and set the values
                        if (meDriverPolicy != null)
                        {
                            LogHelper.LogInfo("Successfully retrieved policy");

                            // log values for debugging
                            meDriverPolicy.LogPolicyValues(LogHelper);

                            LogHelper.LogDebug("GetPolicy - (end)");

                            return true;

                        }
                        LogHelper.LogError("Failed to retrieve policy");
                    }
                    else
                    {
                        // Policy is not available
                        LogHelper.LogInfo("Policy is not available");
                    }
                }
                else
                {
                    LogHelper.LogError("Failed to locate the Policy Proxy plugin");
                }

                LogHelper.LogDebug("GetPolicy - (end)");
                return false;
            });
        }

        #endregion Public Override Methods

        #region IMEDriverPlugin Interface Methods
        /// <inheritdoc />
        /// <summary>
        /// Request measurement of the BIOS and seal it.
        /// </summary>
        public List<MEValidationRequest> RequestMeasurement(MECryptoInfo meCryptoInfo, List<MEFirmwareInfo> meRangeInfoList, CancellationToken _cancellationToken)
        {
            return InvokeFunction(() =>
            {
                LogHelper.LogDebug("Requesting range measurements from core logic...");

                // Delegate driver call to the core
                List<MEValidationRequest> measurementList = _coreLogic.RequestMeasurement(meCryptoInfo, meRangeInfoList, _cancellationToken);

                LogHelper.LogDebug("Core Logic returned sealed measurement set");

                return measurementList;
            });
        }
        #endregion IMEDriverPlugin Interface Methods
    }
}
