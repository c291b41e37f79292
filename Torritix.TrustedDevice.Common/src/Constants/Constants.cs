/*
 * Gives the result codes of an image capture and the shared helpers that plug-in policies use for
 * their server and retry settings. The equality and hash helpers both treat a null list like an
 * empty one. The validation helpers collect every problem as a ValidationResult and return an
 * empty list for a null policy or when nothing is wrong.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.Constants
{
    /// <summary>
    /// Return codes of an image capture.
    /// </summary>
    public enum ImageCaptureReturnCodes
    {
        /// <summary>
        /// SUCCESS is zero and every failure is non-zero; the values are explicit, so reordering
        /// members leaves the codes unchanged.
        /// </summary>
        SUCCESS = 0,
        FAILED_OTHER_REASON = 1,
        FAILED_READING_IMAGE = 2,
        FAILED_WRITING_IMAGE_TO_STORE = 3,
        IMAGE_STORE_FACTORY_NOT_AVAILABLE = 4,
        INDEX_OUT_OF_RANGE = 5,
        PluginNotFound = 6,
        FailedToComplete = 7,
        FailedErrUnknown = 8
    }

    /// <summary>
    /// Equality, hashing and validation of the server-communication parts the plug-in policies share.
    /// </summary>
    public static class ServerCommunicationConstants
    {
        /// <summary>
        /// The server a policy's BaseUri selects by default (the first of its servers, production).
        /// </summary>
        public const int DefaultCommunicationServerIndex = 0;

        /// <summary>
        /// Hashes of the root certificates the servers' certificates are pinned to by default; none pins
        /// nothing.
        /// </summary>
        public static List<List<string>> ServerRootCertificates => new List<List<string>>();

        /// <summary>
        /// Two nulls or the same instance are equivalent, and one null is not. Registration servers
        /// and their root certificates must match in order. BaseUri, Servers and
        /// ServerRootCertificates are compared only when both policies implement
        /// IServerCommunicationPolicy.
        /// </summary>
        public static bool EquivalentDeviceRegistrationPolicy(IDeviceRegistrationPolicy a, IDeviceRegistrationPolicy b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            return SameList(a.DevRegServers, b.DevRegServers) && SameLists(a.DevRegServerRootCertificates, b.DevRegServerRootCertificates) &&
                   (!(a is IServerCommunicationPolicy sa) || !(b is IServerCommunicationPolicy sb) ||
                    (sa.BaseUri == sb.BaseUri && SameList(sa.Servers, sb.Servers) && SameLists(sa.ServerRootCertificates, sb.ServerRootCertificates)));
        }

        public static bool EquivalentNetworkRetryPolicy(INetworkRetryPolicy a, INetworkRetryPolicy b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            return a.WaitMillisecondsAfterReconnect == b.WaitMillisecondsAfterReconnect &&
                   a.SoftFailureRetryCount == b.SoftFailureRetryCount &&
                   a.HardFailureRetryCount == b.HardFailureRetryCount;
        }

        /// <summary>
        /// Starts from the list hash of the registration servers, which is 17 for a null policy or
        /// list. For a server policy it then XORs in BaseUri and the hash of Servers. Root
        /// certificates are not hashed, so policies that differ only there get the same hash.
        /// </summary>
        public static int GetHashCodeDeviceRegistrationPolicy(IDeviceRegistrationPolicy policy)
        {
            var hash = ListHash(policy?.DevRegServers);
            if (policy is IServerCommunicationPolicy server)
            {
                hash ^= server.BaseUri ^ ListHash(server.Servers);
            }

            return hash;
        }

        public static int GetHashCodeNetworkRetryPolicy(INetworkRetryPolicy policy)
        {
            // Shifts the counts into separate bit ranges before the XOR. For example, wait 1000,
            // soft 3 and hard 2 give 1000 ^ 768 ^ 131072 = 131304; a null policy hashes to 0.
            return policy == null
                ? 0
                : policy.WaitMillisecondsAfterReconnect ^ (policy.SoftFailureRetryCount << 8) ^ (policy.HardFailureRetryCount << 16);
        }

        /// <summary>
        /// Every registration server and server is an absolute http(s) address.
        /// </summary>
        public static IEnumerable<ValidationResult> ValidateDeviceRegistrationPolicy(IDeviceRegistrationPolicy policy)
        {
            var results = new List<ValidationResult>();
            // A null policy or list yields no results; a null entry fails IsHttpUrl and is
            // reported as ''.
            foreach (var server in policy?.DevRegServers ?? Enumerable.Empty<string>())
            {
                if (!IsHttpUrl(server))
                {
                    results.Add(new ValidationResult($"Invalid registration server '{server}'", new[] { nameof(IDeviceRegistrationPolicy.DevRegServers) }));
                }
            }

            if (policy is IServerCommunicationPolicy serverPolicy)
            {
                foreach (var server in serverPolicy.Servers ?? Enumerable.Empty<string>())
                {
                    if (!IsHttpUrl(server))
                    {
                        results.Add(new ValidationResult($"Invalid server '{server}'", new[] { nameof(IServerCommunicationPolicy.Servers) }));
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Wait time and retry counts are not negative.
        /// </summary>
        public static IEnumerable<ValidationResult> ValidateNetworkRetryPolicy(INetworkRetryPolicy policy)
        {
            var results = new List<ValidationResult>();
            if (policy == null)
            {
                return results;
            }

            // Each check runs on its own, so a policy with all three values negative gets three
            // results; zero is allowed.
            if (policy.WaitMillisecondsAfterReconnect < 0)
            {
                results.Add(new ValidationResult("WaitMillisecondsAfterReconnect must not be negative", new[] { nameof(INetworkRetryPolicy.WaitMillisecondsAfterReconnect) }));
            }

            if (policy.SoftFailureRetryCount < 0)
            {
                results.Add(new ValidationResult("SoftFailureRetryCount must not be negative", new[] { nameof(INetworkRetryPolicy.SoftFailureRetryCount) }));
            }

            if (policy.HardFailureRetryCount < 0)
            {
                results.Add(new ValidationResult("HardFailureRetryCount must not be negative", new[] { nameof(INetworkRetryPolicy.HardFailureRetryCount) }));
            }

            return results;
        }

        private static bool IsHttpUrl(string url)
        {
            // Requires an absolute URI with scheme http or https; relative paths, ftp addresses
            // and null all give false.
            return System.Uri.TryCreate(url, System.UriKind.Absolute, out var uri) && (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps);
        }

        private static bool SameList(List<string> a, List<string> b)
        {
            // Order matters: ["a","b"] and ["b","a"] differ, while null and an empty list are the
            // same.
            return (a ?? new List<string>()).SequenceEqual(b ?? new List<string>());
        }

        private static bool SameLists(List<List<string>> a, List<List<string>> b)
        {
            var x = a ?? new List<List<string>>();
            var y = b ?? new List<List<string>>();
            // The count check is needed because Zip stops at the shorter list, so [["a"]] would
            // otherwise match [["a"],["b"]].
            return x.Count == y.Count && x.Zip(y, SameList).All(same => same);
        }

        private static int ListHash(List<string> list)
        {
            // Seeds with 17 and multiplies by 31 per element, so order changes the hash. Null and
            // empty lists both hash to 17, in line with SameList, and a null element adds 0.
            return (list ?? new List<string>()).Aggregate(17, (hash, s) => hash * 31 + (s?.GetHashCode() ?? 0));
        }
    }
}
