// Stand-in for the Platinum client agent plug-in (id {42634013-56b7-49ee-a4d6-15f8b83185bb}), which serves the
// Platinum client SDK (IPlatinumClientSdk, 085) to the other plug-ins of the agent and transmits their telemetry to
// the RENLABEX cloud. Here it posts each transmission to the Platinum server stand-in of stubs/CloudServices
// (POST {server}platinum/api/v1/transmissions), the server named by the environment variable PLATINUM_SERVER_URL
// (default http://127.0.0.1:5080/). With unified consent enforced, data is sent only while the value
// "TelemetryConsent" (DWORD 1) is set under HKLM\SOFTWARE\Policies\Torritix\ClientDeviceManager; otherwise the call
// fails with NoTelemetryConsentException. Failed transmissions that are not immediate are kept and sent again
// with the next one.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Microsoft.Win32;
using Newtonsoft.Json;
using Torritix.GalveVex.Common;
using Torritix.GalveVex.Common.PluginInterfaces.Transmission;
using Torritix.GalveVex.Sdk.Common.Identifiers;
using Torritix.GalveVex.Sdk.Exceptions;
using Torritix.RENLABEX.Client.Platinum;
using Torritix.RENLABEX.Common;
using Torritix.RENLABEX.Platinum.ClientRequestHandler.Interfaces;

namespace Torritix.RENLABEX.Platinum.Client
{
    [Plugin(PluginInformation.Id, "Platinum Client", Version = PluginInformation.Version)]
    public class PlatinumClientPlugin : BaseAgentPlugin, IPlatinumClientSdk
    {
        public const string ServerVariable = "PLATINUM_SERVER_URL";
        public const string ConsentKey = @"SOFTWARE\Policies\Torritix\ClientDeviceManager";
        public const string ConsentValue = "TelemetryConsent";

        private readonly ConcurrentDictionary<string, TransmissionStatus> _statuses = new ConcurrentDictionary<string, TransmissionStatus>();
        private readonly ConcurrentDictionary<string, bool> _subscriptions = new ConcurrentDictionary<string, bool>();
        private readonly List<Transmission> _queued = new List<Transmission>();
        private readonly object _sync = new object();
        private InitializationState _state = InitializationState.NotInitialized;
        private ClientAppId _appId;
        private bool _enforceConsent;
        private NetworkProxySettings _proxy;

        public PlatinumClientPlugin(IAgent agent) : base(agent, "PLATINUM")
        {
        }

        public event EventHandler<InitializationStateEventArgs> InitializationStateNotification;

        public event EventHandler<TransmissionUpdatedEventArgs> TransmissionStatusUpdated;

        private static Uri Server => new Uri((Environment.GetEnvironmentVariable(ServerVariable) ?? "http://127.0.0.1:5080/").TrimEnd('/') + "/");

        public Task<InitializationState> GetCurrentInitializationStateAsync() => Task.FromResult(_state);

        public Task InitializeAsync(ClientAppId appId, CancellationToken ct = default) => InitializeAsync(appId, new InitializationOptions(), ct);

        public Task InitializeAsync(ClientAppId appId, InitializationOptions initializationOptions, CancellationToken ct = default)
        {
            _appId = appId ?? throw new ArgumentNullException(nameof(appId));
            if (initializationOptions == null)
            {
                throw new ArgumentNullException(nameof(initializationOptions));
            }

            _enforceConsent = initializationOptions.EnforceUnifiedConsent;
            SetState(InitializationState.Initialized);
            return Task.CompletedTask;
        }

        public Task<TransmissionId> LogEventAsync(string eventTag, DataClassificationId dataClassificationId, CancellationToken ct = default)
            => Send("event", eventTag, null, dataClassificationId, TransmissionOptions.None, ct);

        public Task<TransmissionId> LogEventAsync(string eventTag, DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct)
            => Send("event", eventTag, null, dataClassificationId, transmissionOption, ct);

        public Task<TransmissionId> LogEventAsync(string eventTag, string eventValue, DataClassificationId dataClassificationId, CancellationToken ct = default)
            => LogEventAsync(eventTag, eventValue, dataClassificationId, TransmissionOptions.None, ct);

        public Task<TransmissionId> LogEventAsync(string eventTag, string eventValue, DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct)
        {
            if (string.IsNullOrWhiteSpace(eventValue))
            {
                throw new ArgumentNullException(nameof(eventValue));
            }

            return Send("event", eventTag, eventValue, dataClassificationId, transmissionOption, ct);
        }

        public Task<TransmissionId> LogEventAsync(string eventTag, IEnumerable<KeyValuePair<string, string>> eventValue, DataClassificationId dataClassificationId, CancellationToken ct = default)
            => LogEventAsync(eventTag, eventValue, dataClassificationId, TransmissionOptions.None, ct);

        public Task<TransmissionId> LogEventAsync(string eventTag, IEnumerable<KeyValuePair<string, string>> eventValue, DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct)
        {
            if (eventValue == null)
            {
                throw new ArgumentNullException(nameof(eventValue));
            }

            return Send("event", eventTag, eventValue.ToDictionary(p => p.Key, p => p.Value), dataClassificationId, transmissionOption, ct);
        }

        public Task<TransmissionId> LogEventAsync(string eventTag, bool eventState, DataClassificationId dataClassificationId, CancellationToken ct = default)
            => Send("event", eventTag, eventState, dataClassificationId, TransmissionOptions.None, ct);

        public Task<TransmissionId> LogEventAsync(string eventTag, bool eventState, DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct)
            => Send("event", eventTag, eventState, dataClassificationId, transmissionOption, ct);

        public Task<TransmissionId> LogEventAsync(string eventTag, double eventValue, DataClassificationId dataClassificationId, CancellationToken ct = default)
            => Send("event", eventTag, eventValue, dataClassificationId, TransmissionOptions.None, ct);

        public Task<TransmissionId> LogEventAsync(string eventTag, double eventValue, DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct)
            => Send("event", eventTag, eventValue, dataClassificationId, transmissionOption, ct);

        public Task<TransmissionId> OneTimePingAsync(DataClassificationId dataClassificationId, CancellationToken ct = default)
            => Send("ping", null, null, dataClassificationId, TransmissionOptions.Immediate, ct);

        public Task<TransmissionId> OneTimePingAsync(DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct = default)
            => Send("ping", null, null, dataClassificationId, transmissionOption, ct);

        public Task<TransmissionId> HeartbeatAsync(DataClassificationId dataClassificationId, CancellationToken ct = default)
            => Send("heartbeat", null, null, dataClassificationId, TransmissionOptions.Immediate, ct);

        public Task<TransmissionId> HeartbeatAsync(DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct = default)
            => Send("heartbeat", null, null, dataClassificationId, transmissionOption, ct);

        public Task<TransmissionId> UploadTextLogFileAsync(string logFilePath, IEnumerable<KeyValuePair<string, string>> customMetadata, DataClassificationId dataClassificationId, CancellationToken ct = default)
            => UploadTextLogFileAsync(logFilePath, customMetadata, dataClassificationId, TransmissionOptions.None, ct);

        public Task<TransmissionId> UploadTextLogFileAsync(string logFilePath, IEnumerable<KeyValuePair<string, string>> customMetadata, DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct = default)
        {
            if (string.IsNullOrWhiteSpace(logFilePath))
            {
                throw new ArgumentNullException(nameof(logFilePath));
            }

            return Send("log", System.IO.Path.GetFileName(logFilePath),
                new { text = System.IO.File.ReadAllText(logFilePath), metadata = customMetadata?.ToDictionary(p => p.Key, p => p.Value) },
                dataClassificationId, transmissionOption, ct);
        }

        public Task<TransmissionStatus> GetTransmissionStatusAsync(TransmissionId transmissionId, CancellationToken ct = default)
        {
            if (!_statuses.TryGetValue(transmissionId.ToString(), out var status))
            {
                throw new Torritix.GalveVex.Common.Exceptions.TransmissionIdNotFoundException(transmissionId);
            }

            return Task.FromResult(status);
        }

        public Task SubscribeToTransmissionUpdatesAsync(TransmissionId transmissionId, CancellationToken ct = default)
        {
            _subscriptions[transmissionId.ToString()] = true;
            return Task.CompletedTask;
        }

        public Task UnsubscribeFromTransmissionUpdatesAsync(TransmissionId transmissionId, CancellationToken ct = default)
        {
            _subscriptions.TryRemove(transmissionId.ToString(), out _);
            return Task.CompletedTask;
        }

        public Task ApplyProxySettingsAsync(NetworkProxySettings proxySettings, CancellationToken ct = default)
        {
            _proxy = proxySettings ?? throw new ArgumentNullException(nameof(proxySettings));
            return Task.CompletedTask;
        }

        public Task ResetProxySettingsAsync(CancellationToken ct = default)
        {
            _proxy = null;
            return Task.CompletedTask;
        }

        private void SetState(InitializationState state)
        {
            _state = state;
            InitializationStateNotification?.Invoke(this, new InitializationStateEventArgs(state));
        }

        private static bool HasConsent()
        {
            using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(ConsentKey))
            {
                return key?.GetValue(ConsentValue) is int consent && consent == 1;
            }
        }

        private async Task<TransmissionId> Send(string kind, string eventTag, object value, DataClassificationId classification, TransmissionOptions options, CancellationToken ct)
        {
            if (kind == "event" && string.IsNullOrWhiteSpace(eventTag))
            {
                throw new ArgumentNullException(nameof(eventTag));
            }

            if (_state != InitializationState.Initialized)
            {
                throw new PluginNotReadyException("The Platinum client is not initialized");
            }

            if (_enforceConsent && !HasConsent())
            {
                throw new NoTelemetryConsentException("No telemetry consent");
            }

            var transmission = new Transmission
            {
                Id = TransmissionId.New().ToString(),
                ClientAppId = _appId.ToString(),
                Kind = kind,
                EventTag = eventTag,
                Value = value,
                DataClassification = classification.ToString(),
                Options = options.ToString(),
                Timestamp = DateTimeOffset.UtcNow
            };

            List<Transmission> batch;
            lock (_sync)
            {
                batch = _queued.Concat(new[] { transmission }).ToList();
                _queued.Clear();
            }

            foreach (var item in batch)
            {
                var sent = await Post(item, ct).ConfigureAwait(false);
                var keep = !sent && (item == transmission ? !options.HasFlag(TransmissionOptions.Immediate) : true);
                if (keep)
                {
                    lock (_sync)
                    {
                        _queued.Add(item);
                    }
                }

                Update(item.Id, sent ? TransmissionState.Successful : keep ? TransmissionState.FailedAndEnqueued : TransmissionState.FailedAndIgnored);
            }

            return new TransmissionId(transmission.Id);
        }

        private async Task<bool> Post(Transmission transmission, CancellationToken ct)
        {
            try
            {
                var handler = new HttpClientHandler();
                if (_proxy?.Host != null)
                {
                    handler.Proxy = new System.Net.WebProxy(_proxy.Host, _proxy.Port);
                }

                using (var client = new HttpClient(handler))
                using (var content = new StringContent(JsonConvert.SerializeObject(transmission), Encoding.UTF8, "application/json"))
                using (var response = await client.PostAsync(new Uri(Server, "platinum/api/v1/transmissions"), content, ct).ConfigureAwait(false))
                {
                    return response.IsSuccessStatusCode;
                }
            }
            catch (HttpRequestException)
            {
                return false;
            }
        }

        private void Update(string id, TransmissionState state)
        {
            var status = new TransmissionStatus(new TransmissionId(id), Transmitter.Astra, state, null, DateTimeOffset.UtcNow);
            _statuses[id] = status;
            if (_subscriptions.ContainsKey(id))
            {
                TransmissionStatusUpdated?.Invoke(this, new TransmissionUpdatedEventArgs(status));
            }
        }

        private sealed class Transmission
        {
            public string Id { get; set; }

            public string ClientAppId { get; set; }

            public string Kind { get; set; }

            public string EventTag { get; set; }

            public object Value { get; set; }

            public string DataClassification { get; set; }

            public string Options { get; set; }

            public DateTimeOffset Timestamp { get; set; }
        }
    }
}
