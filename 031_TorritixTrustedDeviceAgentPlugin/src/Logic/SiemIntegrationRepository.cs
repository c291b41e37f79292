/*
 * Represents one SIEM target: its policy, the REST provider built from it and a list of event
 * records not yet delivered. Events pass through the events policy and are uploaded together with
 * any pending ones. Digests pass through the digest policy and are uploaded on their own. Uploads,
 * policy updates and Stop all run under _sync, so an upload never sees the provider or policy
 * change partway through. Nothing is sent until Initialize builds the provider, and after Stop
 * every upload fails until Initialize runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy;
using Torritix.TrustedDevice.Common;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Logic
{
    /// <summary>
    /// One customer SIEM of the policy: it gets the events its events policy selects at once, and the digest
    /// records its digest policy selects. Events that could not be sent are kept and sent with the next upload.
    /// </summary>
    public class SiemIntegrationRepository : ISiemIntegrationRepository
    {
        private readonly ILogHelper _logHelper;
        private readonly ISiemIntegrationSender _sender;
        private readonly SiemIntegrationEndpoint _endpoint;
        /// <summary>
        /// Holds selected events whose upload failed; they are sent again, in order, ahead of the
        /// next event. Only SendEvent touches this list.
        /// </summary>
        private readonly List<SiemIntegrationRecord> _pending = new List<SiemIntegrationRecord>();
        private readonly object _sync = new object();
        private SiemIntegrationRepositoryPolicy _policy;
        /// <summary>
        /// Null before Initialize and after Stop; Upload then returns false.
        /// </summary>
        private ISiemIntegrationRestProvider _restProvider;

        public SiemIntegrationRepository(ILogHelper logHelper, SiemIntegrationRepositoryPolicy policy, ISiemIntegrationSender sender, SiemIntegrationEndpoint endpoint)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _policy = policy ?? throw new ArgumentNullException(nameof(policy));
            _sender = sender ?? throw new ArgumentNullException(nameof(sender));
            _endpoint = endpoint ?? throw new ArgumentNullException(nameof(endpoint));
        }

        public string Name => _policy.Name;

        /// <summary>
        /// Derived from the name, so that a repository keeps its id across policy updates.
        /// </summary>
        public Guid Id
        {
            get
            {
                using (var md5 = MD5.Create())
                {
                    // The MD5 hash of the UTF-8 name is exactly the 16 bytes a Guid takes, so the
                    // same name always gives the same id.
                    return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Name ?? string.Empty)));
                }
            }
        }

        public void Initialize(bool reregister)
        {
            lock (_sync)
            {
                if (reregister)
                {
                    // Re-registration happens before the REST provider is built from the same
                    // policy.
                    _sender.Reregister(_policy);
                }

                _restProvider = _sender.BuildRestProvider(_policy);
            }
        }

        public void Stop()
        {
            lock (_sync)
            {
                _restProvider = null;
            }
        }

        public void UpdatePolicy(SiemIntegrationRepositoryPolicy policy)
        {
            lock (_sync)
            {
                if (policy == null)
                {
                    throw new ArgumentNullException(nameof(policy));
                }

                // Registration's Equals decides whether to re-register; other policy changes only
                // rebuild the REST provider. Initialize takes _sync again, which the reentrant
                // lock allows.
                var reregister = !_policy.Registration.Equals(policy.Registration);
                _policy = policy;
                Initialize(reregister);
            }
        }

        public void SendEvent(SiemIntegrationRecord record)
        {
            lock (_sync)
            {
                // A record that no data source of the events policy lists is dropped here, and the
                // pending list stays untouched.
                var selected = SiemIntegrationRecords.Select(new[] { record }, _policy.Events.DataSources);
                if (selected.Count == 0)
                {
                    return;
                }

                _pending.AddRange(selected);
                // The payload holds a copy of every pending record. Example: two failed uploads
                // leave two records pending, the third event goes up with them as three records,
                // and the list empties only if that upload succeeds.
                var payload = new SiemIntegrationDataPayload { Endpoint = _endpoint, Records = _pending.ToList() };
                if (Upload(payload))
                {
                    _pending.Clear();
                }
                else
                {
                    _logHelper.LogWarning($"{_pending.Count} event(s) for repository {Name} are kept for the next upload");
                }
            }
        }

        public SiemIntegrationDataPayload SendDigest(List<SiemIntegrationRecord> records)
        {
            lock (_sync)
            {
                // Pending events are not included, and a null record list counts as empty.
                var payload = new SiemIntegrationDataPayload
                {
                    Endpoint = _endpoint,
                    Records = SiemIntegrationRecords.Select(records ?? new List<SiemIntegrationRecord>(), _policy.Digest.DataSources)
                };
                if (payload.Records.Count == 0)
                {
                    _logHelper.LogInfo($"No digest records for repository {Name}");
                    return payload;
                }

                // The upload result is not checked; the payload is returned whether or not the
                // upload succeeded.
                Upload(payload);
                return payload;
            }
        }

        private bool Upload(SiemIntegrationDataPayload payload)
        {
            if (_restProvider == null)
            {
                _logHelper.LogError($"Repository {Name} is not initialized");
                return false;
            }

            var result = _sender.UploadData(payload, _policy, _restProvider);
            // Only 200, 202 and 204 count as sent; SendEvent treats every other status as a
            // failure and keeps its pending records.
            var sent = result.StatusCode == HttpStatusCode.OK || result.StatusCode == HttpStatusCode.Accepted || result.StatusCode == HttpStatusCode.NoContent;
            _logHelper.LogInfo($"Upload of {payload.Records.Count} record(s) to repository {Name}: {result.StatusCode}");
            return sent;
        }
    }
}
