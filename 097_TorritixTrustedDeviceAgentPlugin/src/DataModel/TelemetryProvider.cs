/*
 * Sends telemetry through the injected Platinum client SDK: a one-time ping, a heartbeat and named
 * key/value events. Each public send first checks _IsSdkInitialized and, while it is false, calls
 * InitializeSdk, which initializes the SDK only when a policy registry key shows a managed
 * installation; otherwise every send is logged as skipped. Initialization is retried on every send
 * until it succeeds, since only InitializeSdk can set the flag true. Sends block the calling
 * thread on the SDK task, and exceptions thrown inside each send's try block are logged rather
 * than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Torritix.RENLABEX.Client.Platinum;
using Torritix.RENLABEX.Common;
using Torritix.RENLABEX.Platinum.ClientRequestHandler.Interfaces;
using Torritix.GalveVex.Common;
using Torritix.GalveVex.Sdk.Common.Identifiers;
using Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.Interfaces;
using Torritix.TrustedDevice.Common.Interfaces;
using JetBrains.Annotations;

namespace Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.DataModel
{
    /// <summary>
    /// Telemetry Data upload class
    /// </summary>
    internal class TelemetryProvider : ITelemetryProvider
    {
        /// <summary>
        /// Parsed into a Guid on each initialization attempt and passed to the SDK as the client
        /// application ID.
        /// </summary>
        public const string DtdId = "0c7bc67b-34b5-4f62-8938-eb8058aa22c3";

        /// <summary>
        /// Upper bound, in milliseconds, that InitializeSdk blocks waiting for the SDK
        /// initialization task.
        /// </summary>
        private const int WaitTime = 10000; // 10 seconds

        private readonly ILogHelper _logHelper;

        private readonly IPlatinumClientSdk _platinumClientSdk;

        /// <summary>
        /// Set only by InitializeSdk; while false, each public send calls InitializeSdk again
        /// before trying to send.
        /// </summary>
        private bool _IsSdkInitialized = false;

        /// <summary>
        /// Written and returned by IsManagedInstallation on each call; it is not read anywhere
        /// else.
        /// </summary>
        private bool _IsManagedInstallation = false;

        private readonly IRegistryKeyFactory _registryKeyFactory;

        /// <summary>
        /// Passed to the init wait and every SDK call; cancelling it during the init wait throws
        /// OperationCanceledException, which InitializeSdk logs as a failed initialization.
        /// </summary>
        private readonly CancellationToken _cancellationToken;

        /// <summary>
        /// Create telemetry provider instance
        /// </summary>  
        public TelemetryProvider(ILogHelper logHelper, IPlatinumClientSdk platinumClientSdk, IRegistryKeyFactory registryKeyFactory, CancellationToken cancellationToken)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _platinumClientSdk = platinumClientSdk ?? throw new ArgumentNullException(nameof(platinumClientSdk));
            _registryKeyFactory = registryKeyFactory ?? throw new ArgumentNullException(nameof(registryKeyFactory));
            _cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Treats the installation as managed when the policy key opens, and as unmanaged when
        /// OpenKey throws KeyNotFoundException; no other exception type is caught here.
        /// </summary>
        private bool IsManagedInstallation()
        {
            try
            {
                // The key is opened only to test that it exists in the 64-bit registry view, and
                // is disposed immediately.
                using (_registryKeyFactory.OpenKey(@"SOFTWARE\Policies\Torritix\ClientDeviceManager", Microsoft.Win32.RegistryView.Registry64))
                {
                    _logHelper.LogInfo("Product installation is managed");
                    _IsManagedInstallation = true;
                }
            }
            catch (KeyNotFoundException)
            {
                _logHelper.LogInfo("Product installation is not managed");
                _IsManagedInstallation = false;
            }

            return _IsManagedInstallation;
        }
        private void InitializeSdk()
        {
            // An unmanaged installation skips the SDK entirely, so the flag stays false and each
            // later send repeats this registry check.
            if (IsManagedInstallation())
            {
                try
                {
                    _logHelper.LogInfo("Initializing telemetry SDK controlled by Unified Consent");

                    // Initialize the SDK - enforce unified consent
                    var platinumSdkOptions = new InitializationOptions
                    {
                        EnforceUnifiedConsent = true
                    };
                    
                    // Wait returns true only if the initialization task finishes within 10
                    // seconds; on a timeout it returns false, the flag stays false, and the next
                    // send starts a new InitializeAsync call. A faulted task makes Wait throw,
                    // which is handled below.
                    _IsSdkInitialized = _platinumClientSdk.InitializeAsync(
                        new ClientAppId(new Guid(DtdId)),
                        platinumSdkOptions,
                        _cancellationToken).Wait(WaitTime, _cancellationToken);

                    _logHelper.LogInfo($"Telemetry SDK initialized, result = {_IsSdkInitialized}");
                }
                catch (Exception e)
                {
                    _logHelper.LogException("Failed to initialize telemetry SDK", e);
                    _IsSdkInitialized = false;
                }
            }
            else
            {
                _logHelper.LogInfo("Skipping telemetry SDK initialization");
                _IsSdkInitialized = false;
            }
        }

        /// <summary>
        /// Sends the one time ping
        /// </summary>
        public void SendOneTimePing()
        {
            if (!_IsSdkInitialized)
            {
                InitializeSdk();
            }

            try
            {
                // Rechecked after InitializeSdk, so a single call can both initialize the SDK and
                // send.
                if (_IsSdkInitialized)
                {
                    _logHelper.LogInfo("Sending telemetry one time ping");
					// Result blocks until the SDK returns a transmission ID; a faulted or
					// cancelled task surfaces as AggregateException and is logged below. Sent with
					// TransmissionOptions.Immediate, like the heartbeat, whereas UploadData passes
					// TransmissionOptions.None.
					var transmissionId = _platinumClientSdk.OneTimePingAsync(DataClassificationId.Diagnostics, TransmissionOptions.Immediate, _cancellationToken).Result;

                    _logHelper.LogInfo($"Sent telemetry one time ping, transmission ID = {transmissionId}");
                }
                else
                {
                    _logHelper.LogInfo("Skipping telemetry one time ping");
                }
            }
            catch (Exception e)
            {
                _logHelper.LogException("Failed to send telemetry one time ping", e);
            }
        }

        /// <summary>
        /// Sends the Heart Beat event
        /// </summary>
        public void SendHeartBeatEvent()
        {
            if (!_IsSdkInitialized)
            {
                InitializeSdk();
            }

            try
            {
                if (_IsSdkInitialized)
                {
                    _logHelper.LogInfo("Sending telemetry heartbeat");
					// Same blocking pattern and Diagnostics classification as the one-time ping;
					// the plugin calls this from its background wait loop.
					var transmissionId = _platinumClientSdk.HeartbeatAsync(DataClassificationId.Diagnostics, TransmissionOptions.Immediate, _cancellationToken).Result;

                    _logHelper.LogInfo($"Sent telemetry heartbeat, transmission ID = {transmissionId}");
                }
                else
                {
                    _logHelper.LogInfo("Skipping telemetry hearbeat");
                }
            }
            catch (Exception e)
            {
                _logHelper.LogException("Failed to send telemetry heartbeat", e);
            }
        }

        /// <summary>
        /// Uploads the complex event data
        /// </summary>
        /// <param name="complexEvent">
        /// Contains metadata for Event name and is used to upload feature specific telemetrey data.
        /// <example>
        /// <code>
        /// <![CDATA[
        /// var complexEvent = new ComplexEvent(
        ///                         new EventTag("SampleTagVal"),
        ///                         new List<KeyValuePair<string, string>>
        ///                         {
        ///                            new KeyValuePair<string, string>("SampleTagKey", "SampleTagValue")
        ///                         }
        ///                     );
        /// ]]>
        /// </code>
        /// </example>
        /// </param>
        public void UploadData([NotNull] ComplexEvent complexEvent)
        {
            if (!_IsSdkInitialized)
            {
                InitializeSdk();
            }

            try
            {
                if (_IsSdkInitialized)
                {
                    _logHelper.LogInfo($"Sending telemetry event for {complexEvent.Tag.Value}");
                    
                    // The tag string becomes the SDK event name and the key/value pairs are
                    // forwarded unchanged; Result blocks until the transmission ID is returned.
                    var transmissionId = _platinumClientSdk.LogEventAsync(complexEvent.Tag.Value, 
                        complexEvent.KeyValuePairs, DataClassificationId.Diagnostics, 
                        TransmissionOptions.None, _cancellationToken).Result;

                    _logHelper.LogInfo($"Sent telemetry event for {complexEvent.Tag.Value}, transmission ID = {transmissionId}");
                }
                else
                {
                    _logHelper.LogInfo("Skipping telemetry event");
                }
            }
            catch (Exception e)
            {
                _logHelper.LogException($"Failed to send telemetry event for {complexEvent.Tag.Value}", e);
            }
        }
    }
}
