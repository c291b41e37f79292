/*
 * Handles a device's TPM-based registration with a server, plus signing and decryption with the
 * keys that registration produced. The factory turns the resource paths and TPM device into a
 * builder, and the builder creates one EnhancedDeviceRegistration per Build call, each opening its
 * own Tpm over the device. RegisterEndpoint serializes registrations through a named mutex and
 * then the instance's TPM lock, reusing stored results when a valid server-signed certificate
 * exists. Otherwise it runs the challenge and register requests and stores what the server
 * returns. Sign and Decrypt reload the stored key pair into the TPM on every call and flush it
 * afterwards.
 */
namespace DaldeLix.Plugin.DeviceManager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using DaldeLix.Common;
    using DaldeLix.Interfaces;
    using DaldeLix.Plugin.Communication.Interfaces;
    using DaldeLix.Plugin.Communication.Rest;
    using DaldeLix.Plugin.DeviceManager.Common;
    using DaldeLix.Plugin.DeviceManager.Interfaces;
    using DaldeLix.Plugin.SecureStorage.Interfaces;
    using DaldeLix.Security;
    using DaldeLix.Security.Interfaces;
    using Newtonsoft.Json;
    using Torritix.Scv.Measurement;
    using Tpm2Lib;

    /// <summary>
    /// Makes the registration builder of a server's enhanced (TPM) registration.
    /// </summary>
    public interface IDeviceRegistrationBuilderFactory
    {
        /// <summary>
        /// Returns a builder configured for the given resource paths and TPM device.
        /// </summary>
        IDeviceRegistrationBuilder Create(string server, EnhancedRegistrationResourcePaths resourcePaths, Tpm2Device tpm2Device);
    }

    public class DeviceRegistrationBuilderFactory : IDeviceRegistrationBuilderFactory
    {
        /// <summary>
        /// A null set of resource paths is replaced by the defaults, while a null TPM device throws
        /// at once rather than when a registration is built.
        /// </summary>
        public IDeviceRegistrationBuilder Create(string server, EnhancedRegistrationResourcePaths resourcePaths, Tpm2Device tpm2Device) =>
            new EnhancedDeviceRegistrationBuilder(resourcePaths ?? new EnhancedRegistrationResourcePaths(), tpm2Device ?? throw new ArgumentNullException(nameof(tpm2Device)));
    }

    public class EnhancedDeviceRegistrationBuilder : IDeviceRegistrationBuilder
    {
        /// <summary>
        /// Handed unchanged to every registration this builder creates.
        /// </summary>
        private readonly EnhancedRegistrationResourcePaths _resourcePaths;
        /// <summary>
        /// The same device object is passed to each registration, and each one wraps it in its own
        /// Tpm.
        /// </summary>
        private readonly Tpm2Device _tpm2Device;

        public EnhancedDeviceRegistrationBuilder(EnhancedRegistrationResourcePaths resourcePaths, Tpm2Device tpm2Device)
        {
            _resourcePaths = resourcePaths;
            _tpm2Device = tpm2Device;
        }

        /// <summary>
        /// Each call creates a new registration with its own Tpm and its own lock.
        /// </summary>
        public IDeviceRegistration Build(string serviceTag, ISecureDataStorageAsync secureStorage, ICertificateStore certificateStore,
            IDeviceProperties deviceProperties, ICommunicationProvider communicationProvider, IAgent agent, ILog log) =>
            new EnhancedDeviceRegistration(serviceTag, secureStorage, certificateStore, deviceProperties, communicationProvider, agent, log, _resourcePaths, _tpm2Device);
    }

    /// <summary>
    /// Registration of a device with a TPM. The TPM makes a registration key (restricted signing key) and an
    /// encryption key under its storage root; the server answers a challenge with a credential that only this
    /// TPM can activate (its EK and the registration key together); the registration request returns the
    /// activated credential and gets the identity certificate of the registration key. The wrapped keys are
    /// kept in secure storage; JWTs and Sign are signed by the TPM, Decrypt is done by it.
    /// </summary>
    public class EnhancedDeviceRegistration : DeviceRegistrationBase, IEnhancedDeviceRegistration
    {
        /// <summary>
        /// Supply the Challenge and Register request paths used during registration.
        /// </summary>
        private readonly EnhancedRegistrationResourcePaths _resourcePaths;
        private readonly Tpm _tpm;
        /// <summary>
        /// Serializes every use of _tpm within this instance: registration, Sign, Decrypt and the
        /// EK certificate reads. It does not coordinate with other instances.
        /// </summary>
        private readonly object _tpmSync = new object();

        public EnhancedDeviceRegistration(string serviceTag, ISecureDataStorageAsync secureStorage, ICertificateStore certificateStore,
            IDeviceProperties deviceProperties, ICommunicationProvider communicationProvider, IAgent agent, ILog log,
            EnhancedRegistrationResourcePaths resourcePaths, Tpm2Device tpm2Device)
            : base(serviceTag, secureStorage, certificateStore, deviceProperties, communicationProvider, agent, log)
        {
            // Resource paths are required here, while the factory already substituted defaults for
            // null.
            _resourcePaths = resourcePaths ?? throw new ArgumentNullException(nameof(resourcePaths));
            _tpm = new Tpm(tpm2Device);
        }

        /// <summary>
        /// Each read blocks on the asynchronous storage call and loads the stored key anew for the
        /// current BaseUri and tenant.
        /// </summary>
        public SecureByteArray RkTpmPublicKey => SecureStorageHelper.LoadRegistrationPublicKey(BaseUri, TenantKey).Result;

        public SecureByteArray EncTpmPublicKey => SecureStorageHelper.LoadEncryptionPublicKey(BaseUri, TenantKey).Result;

        /// <summary>
        /// Without TenantInfo, the storage key comes from the default tenant id. Every stored value
        /// of this class is looked up under BaseUri plus this component.
        /// </summary>
        private string TenantKey => (TenantInfo ?? new DeviceManagerTenantInfo(DeviceManagerTenantInfo.DefaultTenantId)).GetRegistryKeyUUIDComponent();

        /// <summary>
        /// Returns Error when the tenant info is invalid or anything throws, and NotNeeded when a
        /// valid server-signed certificate is already stored and no reregistration is forced.
        /// Otherwise it returns Success or Failed from PerformRegistration.
        /// </summary>
        public override ReregisterStatus RegisterEndpoint(ITenantInfo tenantInfo, bool forceReregistration)
        {
            if (!IsTenantInfoValid(tenantInfo))
            {
                return ReregisterStatus.Error;
            }
            try
            {
                // The mutex is named, so registrations that use the same name wait for each other
                // across processes as well as threads.
                using (var regMutex = new Mutex(false, CreateMutexName()))
                {
                    // Waits with no timeout. If another holder ended without releasing, WaitOne
                    // throws AbandonedMutexException, which the outer catch turns into Error.
                    regMutex.WaitOne();
                    try
                    {
                        // Forcing skips this check, so the device registers again even with a
                        // valid stored certificate.
                        if (!forceReregistration && ValidServerSignedCertificate(BaseUri, TenantKey, out _))
                        {
                            // Loads the stored ids and validations so the properties match the
                            // earlier registration before the success event is raised.
                            AgentID = SecureStorageHelper.LoadAgentId(BaseUri, TenantKey).Result;
                            TenantID = SecureStorageHelper.LoadTenantId(BaseUri, TenantKey).Result;
                            DeviceValidations = SecureStorageHelper.LoadDeviceValidations(BaseUri, TenantKey).Result;
                            RaiseRegistrationEvent(new SuccessRegistrationResponse(Server, AgentID, TenantID, true));
                            return ReregisterStatus.NotNeeded;
                        }
                        // The mutex guards against other processes and registrations, while this
                        // lock keeps Sign, Decrypt and certificate reads of the same instance off
                        // the TPM during registration.
                        lock (_tpmSync)
                        {
                            return PerformRegistration(tenantInfo) ? ReregisterStatus.Success : ReregisterStatus.Failed;
                        }
                    }
                    finally
                    {
                        // Released in finally, so an exception during registration still frees the
                        // mutex. The release happens on the same thread that acquired it, which
                        // ReleaseMutex requires.
                        regMutex.ReleaseMutex();
                    }
                }
            }
            catch (Exception e)
            {
                Log?.Error(e, LogPrefix(nameof(RegisterEndpoint)));
                // The event carries the original exception wrapped in an AggregateException that
                // names the method.
                RaiseRegistrationEvent(new ExceptionRegistrationResponse(Server, new AggregateException(nameof(RegisterEndpoint) + " - registering the device", e), false));
                return ReregisterStatus.Error;
            }
        }

        private bool PerformRegistration(ITenantInfo tenantInfo)
        {
            // Without an endorsement key the server cannot bind a challenge to this TPM, so
            // registration stops before any key is created.
            var ekPublic = _tpm.GetEk(out _);
            if (ekPublic == null)
            {
                return Fail(DeviceManagerError.TpmError, "The TPM has no endorsement key", (long)TpmErrors.RetrieveEkFailure, 0);
            }
            // The registration key stays loaded for the challenge and is flushed in finally,
            // whichever way this method ends.
            var rkHandle = _tpm.CreateRegistrationKey(out TpmPublic rkPublic, out TpmPrivate rkPrivate);
            try
            {
                _tpm.CreateEncryptionKey(out TpmPublic encPublic, out TpmPrivate encPrivate);
                // May be null, in which case the challenge sends an empty string for the EK
                // certificate.
                var ekCert = _tpm.GetEkRsaCert();
                // Any other provider type fails this cast with InvalidCastException, which ends in
                // Error in RegisterEndpoint.
                var provider = (RestServiceProvider)ServerCommunicationProvider;
                var challenge = provider.ExecutePostWithDefaultErrorData<ChallengeResponse, ChallengeRequest>(
                    new RestSharp.RestRequest(_resourcePaths.Challenge, RestSharp.Method.POST),
                    new ChallengeRequest
                    {
                        TenantName = tenantInfo.TenantName,
                        ServiceTag = ServiceTag,
                        EkPublic = Convert.ToBase64String(ekPublic.GetTpm2BRepresentation()),
                        EkCert = ekCert == null ? string.Empty : Convert.ToBase64String(ekCert.RawData),
                        RkPublic = Convert.ToBase64String(rkPublic.GetTpm2BRepresentation())
                    },
                    CreateAuthHeader(tenantInfo));
                // A null result fails too, because ?. turns its status into null, which never
                // equals OK.
                if (challenge?.StatusCode != HttpStatusCode.OK || challenge.Response == null)
                {
                    return Fail(DeviceManagerError.ChallengeRequestFailed, "The challenge request was refused", ResponseError.InternalError, ResponseError.StatusCode);
                }

                // Activation needs the loaded registration key handle. An empty result means the
                // TPM refused the credential, which happens when the challenge was not made for
                // this EK and key.
                var credential = _tpm.ProcessChallengeResponse(rkHandle, rkPublic, challenge.Response.CipherChallenge, challenge.Response.CipherRandomSeed, challenge.Response.IntegrityHmac);
                if (credential.Length == 0)
                {
                    return Fail(DeviceManagerError.DecryptChallengeFailed, "The TPM could not activate the challenge", (long)TpmErrors.ActivateCredentialFailure, 0);
                }

                // The challenge id and the activated credential link this request to the challenge
                // just answered.
                var registration = provider.ExecutePostWithDefaultErrorData<RegisterResponse, RegisterRequest>(
                    new RestSharp.RestRequest(_resourcePaths.Register, RestSharp.Method.POST),
                    new RegisterRequest
                    {
                        ChallengeId = challenge.Response.ChallengeId,
                        Credential = Convert.ToBase64String(credential),
                        TenantName = tenantInfo.TenantName,
                        ServiceTag = ServiceTag,
                        EncPublic = Convert.ToBase64String(encPublic.GetTpm2BRepresentation()),
                        DeviceAttributes = JsonConvert.SerializeObject(DeviceProperties)
                    },
                    CreateAuthHeader(tenantInfo));
                var response = registration?.Response;
                // Either a non-OK status or a missing body fails the whole registration, and
                // nothing is stored.
                if (registration?.StatusCode != HttpStatusCode.OK || response == null)
                {
                    return Fail(DeviceManagerError.ResponseNotOk, "The registration request was refused", ResponseError.InternalError, ResponseError.StatusCode);
                }

                // The five arrays are disposed as soon as StoreRegistrationResponse returns,
                // whatever its result.
                using (var rkPub = new SecureByteArray(rkPublic.GetTpm2BRepresentation()))
                using (var rkPriv = new SecureByteArray(rkPrivate.buffer))
                using (var ekPub = new SecureByteArray(ekPublic.GetTpm2BRepresentation()))
                using (var encPub = new SecureByteArray(encPublic.GetTpm2BRepresentation()))
                using (var encPriv = new SecureByteArray(encPrivate.buffer))
                {
                    // The server's integer is cast to DeviceValidations without a range check. The
                    // method's result is the result of storing.
                    return StoreRegistrationResponse(response.deviceUUID, response.tenantUUID, response.identityCert, response.tenantPublicCert,
                        (DeviceValidations)response.deviceValidations, rkPub, rkPriv, ekPub, encPub, encPriv);
                }
            }
            finally
            {
                // TPM transient object slots are limited, so the registration key handle is freed
                // on every exit path, including failures and exceptions.
                _tpm.Tpm2.FlushContext(rkHandle);
            }
        }

        /// <summary>
        /// Falls back to an empty ServerResponseError when the provider recorded none, so Fail
        /// always receives an error code and status.
        /// </summary>
        private IServerResponse ResponseError => ServerCommunicationProvider.ResponseError ?? new ServerResponseError();

        /// <summary>
        /// Always returns false, so callers can return its result directly. TPM failures pass a
        /// status of 0 because no HTTP answer is involved.
        /// </summary>
        private bool Fail(DeviceManagerError error, string reason, long subError, HttpStatusCode status)
        {
            Log?.Error($"{LogPrefix("PerformRegistration")} - {reason} (HTTP status {status})");
            RaiseRegistrationEvent(new FailureRegistrationResponse(Server, error, reason, subError, status, true));
            return false;
        }

        /// <summary>Signs a JWT with the registration key in the TPM (RS256).</summary>
        protected override byte[] SignJwt(byte[] signingInput, string tenant) =>
            Sign(signingInput, out _, out byte[] signature) ? signature : throw new CryptographicException("The TPM could not sign the token");

        /// <summary>Hashes the data in the TPM and signs the digest with the registration key.</summary>
        public bool Sign(byte[] data, out byte[] digest, out byte[] signature)
        {
            // Both outputs stay null on every failure path.
            digest = null;
            signature = null;
            lock (_tpmSync)
            {
                // The key pair is read from storage on each call, and LoadKey disposes both arrays
                // after use.
                var handle = LoadKey(SecureStorageHelper.LoadRegistrationPublicKey(BaseUri, TenantKey).Result,
                    SecureStorageHelper.LoadRegistrationPrivateKey(BaseUri, TenantKey).Result, out _);
                // No stored key means nothing can be signed; LoadKey has already logged the
                // reason.
                if (handle == null)
                {
                    return false;
                }
                AuthSession session = null;
                try
                {
                    // The data is hashed inside the TPM because the registration key is
                    // restricted. It will only sign a digest that comes with the TPM's own
                    // hash-check ticket.
                    digest = _tpm.GetDigest(data, out TkHashcheck ticket);
                    // A policy session is needed because the key is used through its policy rather
                    // than a password.
                    session = _tpm.Tpm2.StartAuthSessionEx(TpmSe.Policy, TpmAlgId.Sha256);
                    // Satisfies the Sign branch of RegistrationKeyPolicy. The branch name must
                    // match the one added there.
                    session.RunPolicy(_tpm.Tpm2, RegistrationKeyPolicy(), "Sign");
                    // A signature of another type leaves the result null, so the method returns
                    // false.
                    signature = (_tpm.Tpm2[session].Sign(handle, digest, new SchemeRsassa(TpmAlgId.Sha256), ticket) as SignatureRsassa)?.sig;
                    return signature != null;
                }
                catch (TpmException e)
                {
                    // TPM errors are logged and reported as false instead of being thrown. SignJwt
                    // turns that false into a CryptographicException.
                    Log?.Error(e, LogPrefix(nameof(Sign)));
                    return false;
                }
                finally
                {
                    // The session exists only when creating it succeeded.
                    if (session != null)
                    {
                        _tpm.Tpm2.FlushContext(session);
                    }
                    // The loaded key is flushed after each signature, so every call starts from a
                    // fresh load.
                    _tpm.Tpm2.FlushContext(handle);
                }
            }
        }

        /// <summary>Decrypts (RSA-OAEP, SHA-256) data encrypted to the registered encryption key.</summary>
        public bool Decrypt(byte[] cipherData, out byte[] data)
        {
            // Stays null when no key is stored or the TPM fails.
            data = null;
            lock (_tpmSync)
            {
                // Loads the encryption key pair instead of the registration key pair.
                var handle = LoadKey(SecureStorageHelper.LoadEncryptionPublicKey(BaseUri, TenantKey).Result,
                    SecureStorageHelper.LoadEncryptionPrivateKey(BaseUri, TenantKey).Result, out _);
                if (handle == null)
                {
                    return false;
                }
                try
                {
                    // OAEP with SHA-256 and no label; text encrypted with any other padding or
                    // label does not decrypt here.
                    data = _tpm.Tpm2[Auth.Session].RsaDecrypt(handle, cipherData, new SchemeOaep(TpmAlgId.Sha256), null);
                    return true;
                }
                catch (TpmException e)
                {
                    Log?.Error(e, LogPrefix(nameof(Decrypt)));
                    return false;
                }
                finally
                {
                    // Flushes the key handle even after a failed decryption.
                    _tpm.Tpm2.FlushContext(handle);
                }
            }
        }

        public X509Certificate2 GetEkRsaCert()
        {
            lock (_tpmSync)
            {
                // Held under the lock so the read does not interleave with other TPM commands of
                // this instance.
                return _tpm.GetEkRsaCert();
            }
        }

        public X509Certificate2 GetEkEccCert()
        {
            lock (_tpmSync)
            {
                // Prefers the P-256 certificate, falls back to P-384, and returns null when the
                // TPM holds neither.
                return _tpm.GetEkEccCertP256() ?? _tpm.GetEkEccCertP384();
            }
        }

        /// <summary>Loads a stored key pair under the storage root key; null when none is stored.</summary>
        private TpmHandle LoadKey(SecureByteArray publicKey, SecureByteArray privateKey, out TpmPublic tpmPublic)
        {
            tpmPublic = null;
            // A public key of one byte or less counts as nothing stored.
            if (publicKey == null || privateKey == null || publicKey.Length <= 1)
            {
                Log?.Error(LogPrefix(nameof(LoadKey)) + " - the device has no registered TPM key");
                return null;
            }
            // Disposes the arrays it was given, so callers must not use them after this call.
            using (publicKey)
            using (privateKey)
            using (var pub = publicKey.ToDecryptedBytes(DataProtectionScope.LocalMachine))
            using (var priv = privateKey.ToDecryptedBytes(DataProtectionScope.LocalMachine))
            {
                // The public part is restored from its TPM wire form and handed out through
                // tpmPublic.
                tpmPublic = Marshaller.FromTpmRepresentation<TpmPublic>(pub.Data);
                // Loads the key under the storage root key. The caller owns the returned handle
                // and must flush it.
                return _tpm.Tpm2[Auth.Session].Load(new TpmHandle(Tpm.SrkHandle), new TpmPrivate(priv.Data.ToArray()), tpmPublic);
            }
        }

        /// <summary>The policy the registration key is made with (the registration key branches of SCV's Tpm).</summary>
        private static PolicyTree RegistrationKeyPolicy()
        {
            // The key's policy digest is computed from this tree. Adding, removing or changing a
            // branch gives a different digest, and stored keys would then no longer accept Sign.
            var tree = new PolicyTree(TpmAlgId.Sha256);
            var or = new TpmPolicyOr();
            tree.SetPolicyRoot(or);
            // Lets the key take part in ActivateCredential for the server's challenge during
            // registration.
            or.AddPolicyBranch(new TpmPolicyCommand(TpmCc.ActivateCredential, "Activate"));
            // Lets the key sign; Sign selects this branch by its name.
            or.AddPolicyBranch(new TpmPolicyCommand(TpmCc.Sign, "Sign"));
            return tree;
        }

        [DataContract]
        public class ChallengeRequest
        {
            /// <summary>
            /// The DataMember names are the JSON field names, so TenantName goes out as tenantId.
            /// </summary>
            [DataMember(Name = "tenantId")] public string TenantName { get; set; }
            [DataMember(Name = "serviceTag")] public string ServiceTag { get; set; }
            [DataMember(Name = "ekPublic")] public string EkPublic { get; set; }
            [DataMember(Name = "ekCert")] public string EkCert { get; set; }
            [DataMember(Name = "rkPublic")] public string RkPublic { get; set; }
        }

        /// <summary>
        /// Has no attributes, so its fields are matched by the property names as they stand.
        /// </summary>
        public class ChallengeResponse
        {
            public string ChallengeId { get; set; }
            public string CipherChallenge { get; set; }
            public string CipherRandomSeed { get; set; }
            public string IntegrityHmac { get; set; }
        }

        [DataContract]
        public class RegisterRequest
        {
            [DataMember(Name = "challengeId")] public string ChallengeId { get; set; }
            [DataMember(Name = "credential")] public string Credential { get; set; }
            /// <summary>
            /// The tenant name is sent under tenantId here as well, matching the challenge request.
            /// </summary>
            [DataMember(Name = "tenantId")] public string TenantName { get; set; }
            [DataMember(Name = "serviceTag")] public string ServiceTag { get; set; }
            [DataMember(Name = "encPublic")] public string EncPublic { get; set; }
            /// <summary>
            /// Carries the device properties as a JSON string nested inside the request.
            /// </summary>
            [DataMember(Name = "deviceAttribs")] public string DeviceAttributes { get; set; }
        }

        public class RegisterResponse
        {
            /// <summary>
            /// The lower-case names match the field names of the server's answer.
            /// </summary>
            public string deviceUUID { get; set; }
            public string tenantUUID { get; set; }
            public string identityCert { get; set; }
            public List<string> tenantPublicCert { get; set; }
            /// <summary>
            /// Cast to DeviceValidations when the response is stored.
            /// </summary>
            public int deviceValidations { get; set; }
        }
    }
}
