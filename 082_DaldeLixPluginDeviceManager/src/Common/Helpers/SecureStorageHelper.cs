/*
 * Keeps a device's registration data in one secure store and reads it back as typed values. The
 * data covers the agent id, tenant UUID, tenant key pair and certificate chain, TPM key material,
 * validation flags and server clock offset. Every public Load/Store entry point checks serverUri
 * and tenantId at once, then hands off to a private async worker. Reads go through LoadDataAsync
 * and writes through StoreDataAsync, which key each value by
 * CommonFunctionality.UniqueValueName(serverUri, tenantId, name). The store context is opened
 * lazily by ExistsAsync, cached for the helper's lifetime and closed by Dispose. The identity
 * certificate itself lives in the certificate store; only its thumbprint goes into secure storage.
 */
using DaldeLix.Common;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using DaldeLix.Plugin.DeviceManager.Interfaces.Exceptions;
using DaldeLix.Plugin.SecureStorage.Interfaces;
using DaldeLix.Security;
using DaldeLix.Security.Interfaces;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace DaldeLix.Plugin.DeviceManager.Common.Helpers
{
    public class SecureStorageHelper : IDisposable
    {
        /// <summary>
        /// Backend that queries hardware support, opens or creates the store, and checks, reads and
        /// writes named values in it.
        /// </summary>
        private readonly ISecureDataStorageAsync _secureStorage;
        private readonly ILog _log;
        /// <summary>
        /// Null until the first successful ExistsAsync call, then reused for every read and write.
        /// StoreDataAsync uses it without opening the store itself, so writes rely on StoreAsync
        /// having called ExistsAsync first.
        /// </summary>
        private SecureStoreContext _secureStoreContext;
        /// <summary>
        /// Holds the identity certificate itself. Secure storage keeps only its thumbprint, which
        /// LoadIdentityCertificateAsync uses to find it again.
        /// </summary>
        private readonly ICertificateStore _x509StoreWrapper;

        /// <summary>
        /// One store name is shared by all server/tenant pairs. The pair is folded into each value
        /// name instead, so one file can hold several registrations.
        /// </summary>
        private const string SecureStorageName = "DeviceRegistration";

        // because we don't have certificate store yet, we want to store empty cert as EMPTY string
        private const string EkEccEmptyCertValue = "EMPTY";

        /// <summary>
        /// Base value names. Each one is combined with the server URI and tenant id by
        /// UniqueValueName before use. Renaming a constant leaves values already written under the
        /// old name unreachable.
        /// </summary>
        public const string AgentIdValueName = "AgentId";
        public const string TenantUuidValueName = "TenantUUID";
        public const string TenantPublicKeyValueName = "TenantPublicKey";
        public const string TenantPrivateKeyValueName = "TenantPrivateKey";
        public const string TenantCertificateValueName = "TenantCertificate";
        public const string DeviceValidationValueName = "DeviceValidation";
        public const string RkTpmPublicKeyValueName = "RkTpmPublicKey";
        public const string RkTpmPrivateKeyValueName = "RkTpmPrivateKey";
        /// <summary>
        /// The stored name for the identity thumbprint differs from this constant's own name, so
        /// look for it by the string value when inspecting stored data.
        /// </summary>
        public const string IdentityCertThumbprintValueName = "CertId";
        public const string EkTpmPublicKeyValueName = "EkTpmPublicKey";
        public const string EkEccTpmCertValueName = "EkEccTpmCert";
        public const string EncTpmPublicKeyValueName = "EncTpmPublicKey";
        public const string EncTpmPrivateKeyValueName = "EncTpmPrivateKey";
        public const string ServerDateTimeOffsetValueName = "ServerDateTimeOffset";

        /// <summary>
        /// All three dependencies are required and checked for null. No store is opened here; that
        /// waits for the first ExistsAsync call.
        /// </summary>
        public SecureStorageHelper(ISecureDataStorageAsync secureStorage, ILog log, ICertificateStore certificateStore)
        {
            _secureStorage = secureStorage ?? throw new ArgumentNullException(nameof(secureStorage));
            _log = log ?? throw new ArgumentNullException(nameof(log));
            _x509StoreWrapper = certificateStore ?? throw new ArgumentNullException(nameof(certificateStore));
        }

        /// <summary>
        /// Opens the secure storage, creating it when it does not exist yet
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>True if the secure storage is available, false otherwise</returns>
        public async Task<bool> ExistsAsync(System.Uri serverUri, string tenantId)
        {
            // Only the first successful call does any work. Once the context is cached, later
            // calls return true without touching the backend. A failed attempt leaves the field
            // null, so the next call tries again.
            if (_secureStoreContext == null)
            {
                try
                {                  
                    // TPM availability is only logged. The security context below uses
                    // HardwareSecurityType.None whatever this returns.
                    var isTpmAvailable = await _secureStorage.IsHardwareSecurityTypeAvailableAsync(HardwareSecurityType.Tpm).ConfigureAwait(false);
                    _log.Info($"TPM available for secure storage: {isTpmAvailable}");

                    // The security context is disposed when this block ends, after open or create
                    // has returned. Only the resulting store context is kept.
                    using (var securityContext = new SecurityContext(SecurityContextType.DataProtectionApi, EncryptionType.None, HardwareSecurityType.None, null))
                    {
                        // Don't use User scope for enccrypting the database because the apps run in different user contexts
                        if (await _secureStorage.StoreExistsAsync(SecureStorageName, null).ConfigureAwait(false))
                        {
                            // Try to open an existing storage
                            _log.Info("Opening secure storage file");
                            _secureStoreContext = await _secureStorage.OpenStoreAsync(SecureStorageName, null, securityContext).ConfigureAwait(false);
                        }
                        else
                        {
                            // Create a new storage
                            _log.Info("Creating secure storage file");
                            _secureStoreContext = await _secureStorage.CreateStoreAsync(SecureStorageName, null, securityContext).ConfigureAwait(false);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception from the TPM query, the existence check or open/create is
                    // logged and turned into false instead of being rethrown. Loaders treat false
                    // as "nothing stored" and return defaults; StoreAsync returns false without
                    // writing anything.
                    _log.Error("Failed to initialize secure storage: " + e.Message);
                    return false;
                }
            }

            // Also returned when an earlier call already opened the store.
            return true;
        }

        /// <summary>
        /// Load AgentId GUID
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>Load AgentId as GUID</returns>
        public Task<Guid> LoadAgentId(System.Uri serverUri, string tenantId)
        {
            // The checks sit in a non-async method, so bad arguments throw ArgumentNullException
            // at the call itself rather than inside the returned task. A whitespace-only tenantId
            // is rejected the same way as null. Every public Load* wrapper below follows this
            // pattern.
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            // Resolves to Guid.Empty when no agent id is stored or the store cannot be opened.
            return LoadAgentIdAsync(serverUri, tenantId);
        }

        /// <summary>
        /// Loads the tenant Id from storage
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>The tenant Id from storage</returns>
        public Task<string> LoadTenantId(System.Uri serverUri, string tenantId)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            // Returns the tenant UUID saved at registration, which is read from storage and is not
            // the tenantId argument. Resolves to an empty string when it is absent.
            return LoadTenantIdAsync(serverUri, tenantId);
        }

        /// <summary>
        /// Load the ecc cert
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>ecc cert</returns>
        public Task<string> LoadEkEccCert(System.Uri serverUri, string tenantId)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            // Resolves to an empty string when no certificate value is stored.
            return LoadEkEccCertAsync(serverUri, tenantId);
        }


        /// <summary>
        /// Loads the tenant public key from storage
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>The tenant public key from storage</returns>
        public Task<SecureByteArray> LoadTenantPublicKey(System.Uri serverUri, string tenantId)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            // Resolves to null when the key is absent. This and the other key loaders share
            // LoadKeyAsync and differ only in the value name.
            return LoadKeyAsync(serverUri, tenantId, TenantPublicKeyValueName);
        }

        /// <summary>
        /// Loads the tenant private key from storage
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>The tenant private key from storage</returns>
        public Task<SecureByteArray> LoadTenantPrivateKey(System.Uri serverUri, string tenantId)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            return LoadKeyAsync(serverUri, tenantId, TenantPrivateKeyValueName);
        }

        /// <summary>
        /// Loads the tenant certificate from storage
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>The tenant certificate from storage</returns>
        public Task<X509Certificate2Collection> LoadTenantCertificate(System.Uri serverUri, string tenantId)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            // Never resolves to null: an absent or unparsable value gives an empty collection.
            return LoadTenantCertificateAsync(serverUri, tenantId);
        }

        /// <summary>
        /// Loads the identity certificate from storage
        /// </summary>
        /// <param name="serverUri">Server url of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>The identity certificate from storage</returns>
        public Task<X509Certificate2> LoadIdentityCertificate(System.Uri serverUri, string tenantId)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            // Resolves to null when no thumbprint is stored. When no certificate matches the
            // thumbprint, the result is whatever TryGet returned.
            return LoadIdentityCertificateAsync(serverUri, tenantId);
        }

        /// <summary>
        /// Load device validation flags.
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>Device validation flags.</returns>
        public Task<DeviceValidations> LoadDeviceValidations(System.Uri serverUri, string tenantId)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            // Resolves to DeviceValidations.None when no flags are stored.
            return LoadDeviceValidationsAsync(serverUri, tenantId);
        }

        /// <summary>
        /// Loads the registration key pair's public key.
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>Registration key pair's public key.</returns>
        public Task<SecureByteArray> LoadRegistrationPublicKey(System.Uri serverUri, string tenantId)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            // The registration public key, or null when absent. After a registration without TPM
            // data it is the one-byte placeholder written by StoreAsync.
            return LoadKeyAsync(serverUri, tenantId, RkTpmPublicKeyValueName);
        }

        /// <summary>
        /// Loads the registration key pair's private key.
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>Registration key pair's private key.</returns>
        public Task<SecureByteArray> LoadRegistrationPrivateKey(System.Uri serverUri, string tenantId)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            // The registration private key, or null when absent. It can also be the one-byte
            // placeholder written by StoreAsync.
            return LoadKeyAsync(serverUri, tenantId, RkTpmPrivateKeyValueName);
        }

        /// <summary>
        /// Load the EK Public key
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>EK Public key</returns>
        public Task<SecureByteArray> LoadEkPublicKey(System.Uri serverUri, string tenantId)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            // The EK public key, or null when absent. It can also be the one-byte placeholder
            // written by StoreAsync.
            return LoadKeyAsync(serverUri, tenantId, EkTpmPublicKeyValueName);
        }

        /// <summary>
        /// Load the ecc cert
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>ecc cert</returns>
        public async Task<string> LoadEkEccCertAsync(System.Uri serverUri, string tenantId)
        {
            // Public async worker that callers can reach directly, skipping the argument checks of
            // LoadEkEccCert. A registration stored without a certificate reads back as the
            // EkEccEmptyCertValue placeholder text, not as an empty string.
            string EkCert = string.Empty;

            var storedEkCert = await this.LoadDataAsync(serverUri, tenantId, EkEccTpmCertValueName).ConfigureAwait(false);
            if (storedEkCert != null)
            {
                // ASCII decoding mirrors the ASCII encoding in StoreEkEccCert.
                EkCert = System.Text.Encoding.ASCII.GetString(storedEkCert);
            }

            return EkCert;
        }

        /// <summary>
        /// Loads the encryption key pair's public key.
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>Encryption key pair's public key.</returns>
        public Task<SecureByteArray> LoadEncryptionPublicKey(System.Uri serverUri, string tenantId)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            // The encryption public key, or null when absent; otherwise the stored bytes or the
            // one-byte placeholder.
            return LoadKeyAsync(serverUri, tenantId, EncTpmPublicKeyValueName);
        }

        /// <summary>
        /// Loads the encryption key pair's private key.
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>Encryption key pair's private key.</returns>
        public Task<SecureByteArray> LoadEncryptionPrivateKey(System.Uri serverUri, string tenantId)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            // The encryption private key, or null when absent; otherwise the stored bytes or the
            // one-byte placeholder.
            return LoadKeyAsync(serverUri, tenantId, EncTpmPrivateKeyValueName);
        }

        /// <summary>
        /// Loads the server's date time offset from storage
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <returns>The server date time offset from storage</returns>
        public Task<TimeSpan> LoadServerDateTimeOffset(System.Uri serverUri, string tenantId)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            // Resolves to TimeSpan.Zero when no offset is stored.
            return LoadServerDateTimeOffsetAsync(serverUri, tenantId);
        }

        /// <summary>
        /// Stores the registration data
        /// </summary>
        /// <param name="serverUri">Server uri of the current connection</param>
        /// <param name="tenantId">Tenant Id of the current connection</param>
        /// <param name="identityCert">Device identity certificate to store</param>
        /// <param name="agentId">TenantRegistration.AgentId</param>
        /// <param name="tenantUUID">TenantRegistration.TenantUUID</param>
        /// <param name="tenantPublicKey">TenantRegistration.TenantPublicKey</param>
        /// <param name="tenantPrivateKey">TenantRegistration.TenantPrivateKey</param>
        /// <param name="tenantCertificate">TenantRegistration.TenantCertificate</param>
        /// <param name="deviceValidations">TenantRegistration.DeviceValidations</param>
        /// <param name="rkTpmPublicKey">TenantRegistration.RkTpmPublicKey</param>
        /// <param name="rkTpmPrivateKey">TenantRegistration.RkTpmPrivateKey</param>
        /// <param name="ekTpmPublicKey">TenantRegistration.EkTpmPublicKey</param>
        /// <param name="encTpmPublicKey">TenantRegistration.EncTpmPublicKey</param>
        /// <param name="encTpmPrivateKey">TenantRegistration.EncTpmPrivateKey</param>
        /// <param name="ekEccTpmCert">TenantRegistration.EkEccTpmCert</param>
        /// <param name="serverDateTimeOffset">TenantRegistration.ServerDateTimeOffset</param>
        /// <returns>True if the store succeeded</returns>
        public Task<bool> Store(
            System.Uri serverUri,
            string tenantId,
            X509Certificate2 identityCert,
            Guid agentId,
            string tenantUUID,
            SecureByteArray tenantPublicKey,
            SecureByteArray tenantPrivateKey,
            X509Certificate2Collection tenantCertificate,
            DeviceValidations deviceValidations,
            SecureByteArray rkTpmPublicKey,
            SecureByteArray rkTpmPrivateKey,
            SecureByteArray ekTpmPublicKey,
            SecureByteArray encTpmPublicKey,
            SecureByteArray encTpmPrivateKey,
            string ekEccTpmCert,
            TimeSpan serverDateTimeOffset)
        {
            // Only these arguments are checked up front. The five TPM keys may be null, because
            // StoreAsync replaces them as a group. ekEccTpmCert may be null or blank, in which
            // case the placeholder is stored.
            if (serverUri == null)
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentNullException(nameof(tenantId));
            }

            if (identityCert == null)
            {
                throw new ArgumentNullException(nameof(identityCert));
            }

            // An empty Guid is rejected as a missing agent id, even though Guid is a value type.
            if (agentId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(agentId));
            }

            if (string.IsNullOrWhiteSpace(tenantUUID))
            {
                throw new ArgumentNullException(nameof(tenantUUID));
            }

            // A tenant key must be present and must decrypt, with LocalMachine scope, to at least
            // one byte. Null and zero-length key material are both rejected.
            if (tenantPublicKey == null || tenantPublicKey.ToDecryptedBytes(DataProtectionScope.LocalMachine).Data == null || tenantPublicKey.ToDecryptedBytes(DataProtectionScope.LocalMachine).Data.Length == 0)
            {
                throw new ArgumentNullException(nameof(tenantPublicKey));
            }

            if (tenantPrivateKey == null || tenantPrivateKey.ToDecryptedBytes(DataProtectionScope.LocalMachine).Data == null || tenantPrivateKey.ToDecryptedBytes(DataProtectionScope.LocalMachine).Data.Length == 0)
            {
                throw new ArgumentNullException(nameof(tenantPrivateKey));
            }

            // An empty collection is accepted; it is stored as zero bytes and reads back as an
            // empty collection.
            if (tenantCertificate == null)
            {
                throw new ArgumentNullException(nameof(tenantCertificate));
            }

            // Validation has already run synchronously here, so only failures during writing
            // surface through the returned task.
            return StoreAsync(
                serverUri,
                tenantId,
                identityCert,
                agentId,
                tenantUUID,
                tenantPublicKey,
                tenantPrivateKey,
                tenantCertificate,
                deviceValidations,
                rkTpmPublicKey,
                rkTpmPrivateKey,
                ekTpmPublicKey,
                encTpmPublicKey,
                encTpmPrivateKey,
                ekEccTpmCert,
                serverDateTimeOffset);
        }

        /// <summary>
        /// Stores the GetThumbprint string as ASCII bytes. LoadIdentityCertificateAsync compares it
        /// against GetThumbprint of candidate certificates, ignoring case.
        /// </summary>
        internal static byte[] FromIdentityCertificate(X509Certificate2 identityCert)
        {
            return Encoding.ASCII.GetBytes(identityCert.GetThumbprint());
        }

        /// <summary>
        /// Guid(byte[]) needs exactly 16 bytes and throws otherwise. It reads them in the same
        /// layout that Guid.ToByteArray writes in FromAgentId.
        /// </summary>
        internal static Guid ToAgentId(byte[] data)
        {
            return new Guid(data);
        }

        /// <summary>
        /// Produces the 16 bytes that ToAgentId turns back into the same Guid.
        /// </summary>
        internal static byte[] FromAgentId(Guid agentId)
        {
            return agentId.ToByteArray();
        }

        /// <summary>
        /// Reads the first four bytes as an Int32 in machine byte order; fewer than four bytes
        /// throws, and any extra bytes are ignored. For example, flags with value 5 stored on a
        /// little-endian machine are 05 00 00 00 and read back as 5.
        /// </summary>
        internal static DeviceValidations ToDeviceValidations(byte[] data)
        {
            return (DeviceValidations) BitConverter.ToInt32(data, 0);
        }

        /// <summary>
        /// Interprets the first eight bytes as a tick count. For example, a one-second offset is
        /// stored as 10,000,000 ticks and rebuilt as TimeSpan.FromSeconds(1).
        /// </summary>
        internal static TimeSpan ToTimeSpan(byte[] data)
        {
            return new TimeSpan(BitConverter.ToInt64(data, 0));
        }

        /// <summary>
        /// Writes the flags as their four-byte Int32 value, the layout ToDeviceValidations reads
        /// back.
        /// </summary>
        internal static byte[] FromDeviceValidations(DeviceValidations deviceValidations)
        {
            return BitConverter.GetBytes((int) deviceValidations);
        }

        /// <summary>
        /// Writes the offset as an eight-byte tick count, the layout ToTimeSpan reads back.
        /// </summary>
        internal static byte[] FromTimeSpan(TimeSpan timeSpan)
        {
            return BitConverter.GetBytes(timeSpan.Ticks);
        }

        /// <summary>
        /// Joins the base64 of each certificate's raw data with commas and ASCII-encodes the
        /// result. Two certificates A and B become "b64(A),b64(B)". The base64 alphabet has no
        /// comma, so ToTenantCertificate can split on it without ambiguity.
        /// </summary>
        internal static byte[] FromTenantCertificate(X509Certificate2Collection tenantCertificate)
        {
            if (tenantCertificate == null)
            {
                throw new ArgumentNullException(nameof(tenantCertificate));
            }

            var stringBuilder = new StringBuilder();
            // The flag puts a comma between entries only, never before the first or after the
            // last, so splitting yields exactly one piece per certificate.
            bool first = true;
            foreach (var cert in tenantCertificate)
            {
                if (!first)
                {
                    // Separate by commas
                    stringBuilder.Append(',');
                }
                first = false;
                stringBuilder.Append(Convert.ToBase64String(cert.GetRawCertData()));
            }

            return Encoding.ASCII.GetBytes(stringBuilder.ToString());
        }

        /// <summary>
        /// Reverses FromTenantCertificate. Null data or an empty string gives an empty collection.
        /// If any piece fails to decode or parse, the whole result is discarded rather than
        /// returning part of the chain. log may be null.
        /// </summary>
        internal static X509Certificate2Collection ToTenantCertificate(byte[] data, ILog log)
        {
            var certificates = new X509Certificate2Collection();
            try
            {
                if (data != null)
                {
                    string certString = Encoding.ASCII.GetString(data);

                    if (!string.IsNullOrEmpty(certString))
                    {
                        // Certificates are separated by commas
                        var certArray = certString.Split(',');
                        foreach (var raw in certArray)
                        {
                            // Each piece must be valid base64 of certificate data. Any exception
                            // jumps to the catch below, whatever was already parsed.
                            var cert = new X509Certificate2(Convert.FromBase64String(raw));
                            certificates.Add(cert);
                        }
                    }
                }
            }

            catch (Exception e)
            {
                // Return an empty collection to allow new registrations
                if (log != null)
                {
                    log.Error($"Encountered exception while processing tenant certificate: {e.Message}, {e.HResult}");
                }

                // Certificates parsed before the failure are disposed before the collection is
                // replaced, so none of them reaches the caller.
                foreach (var cert in certificates)
                {
                    cert.Dispose();
                }

                certificates = new X509Certificate2Collection();
            }

            return certificates;
        }

        /// <summary>
        /// Wraps the raw stored bytes in a SecureByteArray, or returns null when LoadDataAsync
        /// found nothing. The one-byte placeholder written by StoreAsync comes back as a one-byte
        /// array, not as null.
        /// </summary>
        private async Task<SecureByteArray> LoadKeyAsync(System.Uri serverUri, string tenantId, string keyValueName)
        {
            var storedKey = await LoadDataAsync(serverUri, tenantId, keyValueName).ConfigureAwait(false);

            if (storedKey == null)
            {
                return null;
            }

            return new SecureByteArray(storedKey);
        }

        /// <summary>
        /// Shared read path for every loader. It opens the store on demand and builds the
        /// per-server, per-tenant value name. It returns null when the store cannot be opened or
        /// the value is absent.
        /// </summary>
        private async Task<byte[]> LoadDataAsync(System.Uri serverUri, string tenantId, string name)
        {
            byte[] data = null;

            if (await ExistsAsync(serverUri, tenantId).ConfigureAwait(false))
            {
                try
                {
                    var uniqueName = CommonFunctionality.UniqueValueName(serverUri, tenantId, name);

                    // The existence check turns a missing value into a warning and a null result.
                    // The StoreDataNotFoundException handler covers the case where the backend
                    // reports absence while reading instead. Any other exception propagates to the
                    // loader's caller.
                    if (await _secureStorage.DataExistsAsync(_secureStoreContext, uniqueName).ConfigureAwait(false))
                    {
                        _log.Trace("Loading " + name + " under " + uniqueName);
                        // The byte array is read from the result before the using block disposes
                        // it.
                        using (var secureData = await _secureStorage.GetDataAsync(_secureStoreContext, uniqueName).ConfigureAwait(false))
                        {
                            data = secureData.Bytes.Data;
                        }
                    }
                    else
                    {
                        _log.Warning("No stored data for " + name + " under " + uniqueName);
                    }
                }
                catch (StoreDataNotFoundException)
                {
                    // Expected condition if device has not yet been registered
                    _log.Warning("LoadKeyAsync - Attempted to load " + name + " but data did not exist");
                }
            }
            else
            {
                _log.Error("LoadKeyAsync - Attempted to load " + name + " but file did not exist");
            }

            return data;
        }

        /// <summary>
        /// Converts the stored 16 bytes through ToAgentId, or leaves Guid.Empty when nothing was
        /// stored.
        /// </summary>
        private async Task<Guid> LoadAgentIdAsync(System.Uri serverUri, string tenantId)
        {
            var agentId = Guid.Empty;
            var storedAgentId = await LoadDataAsync(serverUri, tenantId, AgentIdValueName).ConfigureAwait(false);
            if (storedAgentId != null)
            {
                agentId = ToAgentId(storedAgentId);
            }
            return agentId;
        }

        /// <summary>
        /// Decodes the stored UUID as ASCII, matching StoreTenantUuid.
        /// </summary>
        private async Task<string> LoadTenantIdAsync(System.Uri serverUri, string tenantId)
        {
            var tenantUuid = string.Empty;
            var storedTenantUuid = await LoadDataAsync(serverUri, tenantId, TenantUuidValueName).ConfigureAwait(false);
            if (storedTenantUuid != null)
            {
                tenantUuid = Encoding.ASCII.GetString(storedTenantUuid);
            }
            return tenantUuid;
        }

        /// <summary>
        /// Null data is passed straight to ToTenantCertificate, which turns it into an empty
        /// collection.
        /// </summary>
        private async Task<X509Certificate2Collection> LoadTenantCertificateAsync(System.Uri serverUri, string tenantId)
        {
            var certificate = await LoadDataAsync(serverUri, tenantId, TenantCertificateValueName).ConfigureAwait(false);
            return ToTenantCertificate(certificate, _log);
        }

        /// <summary>
        /// Resolves the stored thumbprint to a certificate in the certificate store rather than
        /// keeping certificate data in secure storage.
        /// </summary>
        private async Task<X509Certificate2> LoadIdentityCertificateAsync(System.Uri serverUri, string tenantId)
        {
            X509Certificate2 cert = null;

            var thumbprintBytes = await LoadDataAsync(serverUri, tenantId, IdentityCertThumbprintValueName).ConfigureAwait(false);
            if (thumbprintBytes == null)
            {
                return cert;
            }

            var thumbprint = Encoding.ASCII.GetString(thumbprintBytes);

            // The match ignores case, so thumbprints that differ only in hex letter case still
            // find the certificate.
            if (!_x509StoreWrapper.TryGet(x => thumbprint.Equals(x.GetThumbprint(), StringComparison.InvariantCultureIgnoreCase), out cert))
            {
                _log.Error($"Invalid thumbprint found: {thumbprint}");
            }

            return cert;
        }

        /// <summary>
        /// Falls back to DeviceValidations.None and logs whichever value is returned.
        /// </summary>
        private async Task<DeviceValidations> LoadDeviceValidationsAsync(System.Uri serverUri, string tenantId)
        {
            var deviceValidation = DeviceValidations.None;
            var storedDeviceValidation = await LoadDataAsync(serverUri, tenantId, DeviceValidationValueName).ConfigureAwait(false);
            if (storedDeviceValidation != null)
            {
                deviceValidation = ToDeviceValidations(storedDeviceValidation);
            }
            _log.Trace($"Loading device validation flags: {deviceValidation}");
            return deviceValidation;
        }

        /// <summary>
        /// Falls back to a zero offset when none is stored.
        /// </summary>
        private async Task<TimeSpan> LoadServerDateTimeOffsetAsync(System.Uri serverUri, string tenantId)
        {
            var serverDateTimeOffset = TimeSpan.Zero;
            var serverDateTimeOffsetBytes = await LoadDataAsync(serverUri, tenantId, ServerDateTimeOffsetValueName).ConfigureAwait(false);
            if (serverDateTimeOffsetBytes != null)
            {
                serverDateTimeOffset = ToTimeSpan(serverDateTimeOffsetBytes);
            }

            return serverDateTimeOffset;
        }

        /// <summary>
        /// Writes every registration value in a fixed order, blocking on each write before starting
        /// the next. A failed write throws (RegistrationStoreException wrapped by Wait in an
        /// AggregateException) and stops the sequence; values written before it stay in the store.
        /// It returns false without writing anything if the store cannot be opened.
        /// </summary>
        private async Task<bool> StoreAsync(
            System.Uri serverUri,
            string tenantId,
            X509Certificate2 identityCert,
            Guid agentId,
            string tenantUUID,
            SecureByteArray tenantPublicKey,
            SecureByteArray tenantPrivateKey,
            X509Certificate2Collection tenantCertificate,
            DeviceValidations deviceValidations,
            SecureByteArray rkTpmPublicKey,
            SecureByteArray rkTpmPrivateKey,
            SecureByteArray ekTpmPublicKey,
            SecureByteArray encTpmPublicKey,
            SecureByteArray encTpmPrivateKey,
            string EkEccTpmCert,
            TimeSpan serverDateTimeOffset)
        {
            // This call also opens the store, which sets _secureStoreContext before any
            // StoreDataAsync call uses it.
            if (await ExistsAsync(serverUri, tenantId).ConfigureAwait(false))
            {
                // The identity certificate goes into the certificate store before its thumbprint
                // is written, so LoadIdentityCertificateAsync can find it later.
                StoreIdentityCertificate(serverUri, tenantId, identityCert).Wait();
                StoreTenantUuid(serverUri, tenantId, tenantUUID).Wait();
                StoreTenantPublicKey(serverUri, tenantId, tenantPublicKey).Wait();
                StoreTenantPrivateKey(serverUri, tenantId, tenantPrivateKey).Wait();
                StoreTenantCertificate(serverUri, tenantId, tenantCertificate).Wait();
                StoreDeviceValidations(serverUri, tenantId, deviceValidations).Wait();
                // The five TPM keys are handled all-or-nothing. If any one is null, all five are
                // replaced by the placeholder, including the non-null ones.
                if (rkTpmPublicKey == null ||
                    rkTpmPrivateKey == null ||
                    ekTpmPublicKey == null ||
                    encTpmPublicKey == null ||
                    encTpmPrivateKey == null)
                {
                    // Store empty values if we failed to get the data
                    using (SecureByteArray empty = new SecureByteArray(new byte[1] { 0x00 }))
                    {
                        // The same one-byte zero placeholder is written under all five key names
                        // and disposed after the last write.
                        StoreRegistrationPublicKey(serverUri, tenantId, empty).Wait();
                        StoreRegistrationPrivateKey(serverUri, tenantId, empty).Wait();
                        StoreEkPublicKey(serverUri, tenantId, empty).Wait();
                        StoreEncryptionPublicKey(serverUri, tenantId, empty).Wait();
                        StoreEncryptionPrivateKey(serverUri, tenantId, empty).Wait();
                    }
                }
                else
                {
                    StoreRegistrationPublicKey(serverUri, tenantId, rkTpmPublicKey).Wait();
                    StoreRegistrationPrivateKey(serverUri, tenantId, rkTpmPrivateKey).Wait();
                    StoreEkPublicKey(serverUri, tenantId, ekTpmPublicKey).Wait();
                    StoreEncryptionPublicKey(serverUri, tenantId, encTpmPublicKey).Wait();
                    StoreEncryptionPrivateKey(serverUri, tenantId, encTpmPrivateKey).Wait();
                }
                // The agent id is written only after all keys and certificates have succeeded.
                StoreAgentId(serverUri, tenantId, agentId).Wait();
                // A null, empty or whitespace certificate string becomes the placeholder, so the
                // EK certificate value is always written.
                string tpmCert = EkEccEmptyCertValue;
                if (!string.IsNullOrWhiteSpace(EkEccTpmCert))
                {
                    tpmCert = EkEccTpmCert;
                }
                StoreEkEccCert(serverUri, tenantId, tpmCert).Wait();
                StoreServerDateTimeOffset(serverUri, tenantId, serverDateTimeOffset).Wait();

                // Reached only when every write before it succeeded.
                _log.Info($"{nameof(Store)} - Registration succeeded with {nameof(agentId)} {agentId}");

                return true;
            }

            // False means only that the store could not be opened; write failures throw instead of
            // returning false.
            _log.Error($"{nameof(Store)} - Data file does not exist");

            return false;
        }

        /// <summary>
        /// Adding to the certificate store is a side effect that remains even if the thumbprint
        /// write that follows fails.
        /// </summary>
        private Task StoreIdentityCertificate(System.Uri serverUri, string tenantId, X509Certificate2 identityCert)
        {
            _x509StoreWrapper.Add(identityCert);
            return StoreDataAsync(serverUri, tenantId, IdentityCertThumbprintValueName, FromIdentityCertificate(identityCert), RegistrationStoreFailure.IdentityCert);
        }

        private Task StoreAgentId(System.Uri serverUri, string tenantId, Guid agentId)
        {
            // Stored as the 16 bytes from Guid.ToByteArray.
            return StoreDataAsync(serverUri, tenantId, AgentIdValueName, FromAgentId(agentId), RegistrationStoreFailure.Agentid);
        }

        private Task StoreTenantUuid(System.Uri serverUri, string tenantId, string tenantUuid)
        {
            // ASCII bytes, the same encoding LoadTenantIdAsync decodes.
            return StoreDataAsync(serverUri, tenantId, TenantUuidValueName, Encoding.ASCII.GetBytes(tenantUuid), RegistrationStoreFailure.TenantUuid);
        }

        private Task StoreTenantPublicKey(System.Uri serverUri, string tenantId, SecureByteArray tenantPublicKey)
        {
            // The key is decrypted with LocalMachine scope and the plain bytes are handed to
            // SecureDataInfo. Each key writer below follows the same pattern and differs only in
            // value name and failure code.
            return StoreDataAsync(serverUri, tenantId, TenantPublicKeyValueName, tenantPublicKey.ToDecryptedBytes(DataProtectionScope.LocalMachine).Data, RegistrationStoreFailure.TenantPublicKey);
        }

        private Task StoreTenantPrivateKey(System.Uri serverUri, string tenantId, SecureByteArray tenantPrivateKey)
        {
            return StoreDataAsync(serverUri, tenantId, TenantPrivateKeyValueName, tenantPrivateKey.ToDecryptedBytes(DataProtectionScope.LocalMachine).Data, RegistrationStoreFailure.TenantPrivateKey);
        }

        private Task StoreTenantCertificate(System.Uri serverUri, string tenantId, X509Certificate2Collection tenantCertificate)
        {
            // An empty collection is written as zero bytes.
            return StoreDataAsync(serverUri, tenantId, TenantCertificateValueName, FromTenantCertificate(tenantCertificate), RegistrationStoreFailure.TenantCert);
        }

        private Task StoreDeviceValidations(System.Uri serverUri, string tenantId, DeviceValidations deviceValidations)
        {
            _log.Trace($"Storing device validation flags: {deviceValidations}");
            // Logs the flags before writing their four-byte Int32 form.
            return StoreDataAsync(serverUri, tenantId, DeviceValidationValueName, FromDeviceValidations(deviceValidations), RegistrationStoreFailure.DeviceValidation);
        }

        private Task StoreRegistrationPublicKey(System.Uri serverUri, string tenantId, SecureByteArray registrationPublicKey)
        {
            return StoreDataAsync(serverUri, tenantId, RkTpmPublicKeyValueName, registrationPublicKey.ToDecryptedBytes(DataProtectionScope.LocalMachine).Data, RegistrationStoreFailure.RegistrationPublicKey);
        }

        private Task StoreRegistrationPrivateKey(System.Uri serverUri, string tenantId, SecureByteArray registrationPrivateKey)
        {
            return StoreDataAsync(serverUri, tenantId, RkTpmPrivateKeyValueName, registrationPrivateKey.ToDecryptedBytes(DataProtectionScope.LocalMachine).Data, RegistrationStoreFailure.RegistrationPrivateKey);
        }

        private Task StoreEkPublicKey(System.Uri serverUri, string tenantId, SecureByteArray ekPublicKey)
        {
            return StoreDataAsync(serverUri, tenantId, EkTpmPublicKeyValueName, ekPublicKey.ToDecryptedBytes(DataProtectionScope.LocalMachine).Data, RegistrationStoreFailure.EkPublicKey);
        }

        private Task StoreEkEccCert(System.Uri serverUri, string tenantId, string ekEccCert)
        {
            // ASCII bytes, matching LoadEkEccCertAsync, which decodes them back into the string.
            return StoreDataAsync(serverUri, tenantId, EkEccTpmCertValueName, System.Text.Encoding.ASCII.GetBytes(ekEccCert), RegistrationStoreFailure.Ek);
        }

        private Task StoreEncryptionPublicKey(System.Uri serverUri, string tenantId, SecureByteArray encryptionPublicKey)
        {
            return StoreDataAsync(serverUri, tenantId, EncTpmPublicKeyValueName, encryptionPublicKey.ToDecryptedBytes(DataProtectionScope.LocalMachine).Data, RegistrationStoreFailure.EncryptionPublicKey);
        }

        private Task StoreEncryptionPrivateKey(System.Uri serverUri, string tenantId, SecureByteArray encryptionPrivateKey)
        {
            return StoreDataAsync(serverUri, tenantId, EncTpmPrivateKeyValueName, encryptionPrivateKey.ToDecryptedBytes(DataProtectionScope.LocalMachine).Data, RegistrationStoreFailure.EncryptionPrivateKey);
        }

        private Task StoreServerDateTimeOffset(System.Uri serverUri, string tenantId, TimeSpan serverDateTimeOffset)
        {
            // Stored as an eight-byte tick count.
            return StoreDataAsync(serverUri, tenantId, ServerDateTimeOffsetValueName, FromTimeSpan(serverDateTimeOffset), RegistrationStoreFailure.ServerDateTimeOffset);
        }

        /// <summary>
        /// Shared write path. It uses the cached store context without opening the store itself.
        /// Every failure is logged and rethrown as RegistrationStoreException, carrying the
        /// RegistrationStoreFailure value as a numeric code and the original exception as inner
        /// exception.
        /// </summary>
        private async Task StoreDataAsync(System.Uri serverUri, string tenantId, string name, byte[] data, RegistrationStoreFailure error)
        {
            try
            {
                var uniqueName = CommonFunctionality.UniqueValueName(serverUri, tenantId, name);

                // The using block disposes the SecureDataInfo after SetDataAsync has completed.
                using (var secureData = new SecureDataInfo(uniqueName, data))
                {
                    _log.Trace("Saving " + name + " under " + uniqueName);
                    await _secureStorage.SetDataAsync(_secureStoreContext, secureData).ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                _log.Error(e, $"{nameof(Store)} - Error handling {name}");
                throw new RegistrationStoreException($"Error handling {name}", (long)error, e);
            }
        }

        #region IDisposable Support
        /// <summary>
        /// Makes repeated Dispose calls do nothing after the first.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                  // Nothing was opened if ExistsAsync never succeeded, so there is no context to
                  // close.
                  if (_secureStorage != null && _secureStoreContext != null)
                  {
                    _secureStorage.CloseStoreAsync(_secureStoreContext);
                  }
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Standard dispose pattern: releases the store context and tells the GC that no
        /// finalization is needed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
