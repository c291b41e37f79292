namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System.Security.Cryptography.X509Certificates;
    using DaldeLix.Security;

    /// <summary>
    /// Failures and context that can occur within the <see cref="IRegistrationStore"/> implementation.
    /// </summary>
    public enum RegistrationFailure
    {
        /// <summary>
        /// Failure to read from or write to the store.
        /// </summary>
        StorageFailure,

        /// <summary>
        /// Agent ID for the registration is not valid.
        /// </summary>
        InvalidAgentId,
    }

    /// <summary>
    /// Registration response that is sent to the <see cref="DeviceManagerPlugin"/> when a new registration is done.
    /// </summary>
    /// <param name="response">Response indicating if the registration was successful or not.</param>
    /// <returns>True if the store was properly updated of the registration event.</returns>
    public delegate bool RegistrationResponse(IRegistrationResponse response);

    /// <summary>
    /// Specific errors that may be encountered within the Registration Store.
    /// </summary>
    public enum RegistrationStoreFailure
    {
        /// <summary>
        /// Unknown failure.
        /// </summary>
        NotSet,

        /// <summary>
        /// Issue saving the server signed certificate within the <see cref="IRegistrationStore"/>.
        /// </summary>
        CertificateStoreFailure,

        /// <summary>
        /// Issue saving the agent ID within the <see cref="IRegistrationStore"/>.
        /// </summary>
        AgentIdStoreFailure,

        /// <summary>
        /// Issue saving the tenant UUID within the <see cref="IRegistrationStore"/>.
        /// </summary>
        TenantUUIDFailure,

        /// <summary>
        /// Issue saving the tenant public key within the <see cref="IRegistrationStore"/>.
        /// </summary>
        TenantPublicKeyFailure,

        /// <summary>
        /// Issue saving the tenant private key within the <see cref="IRegistrationStore"/>.
        /// </summary>
        TenantPrivateKeyFailure,

        /// <summary>
        /// Issue saving the tenant certificate within the <see cref="IRegistrationStore"/>.
        /// </summary>
        TenantCertificateFailure,

        /// <summary>
        /// Issue saving the device validations within the <see cref="IRegistrationStore"/>.
        /// </summary>
        DeviceValidationsFailure,

        /// <summary>
        /// Issue saving the registration public key within the <see cref="IRegistrationStore"/>.
        /// </summary>
        RegistrationPublicKeyFailure,

        /// <summary>
        /// Issue saving the registration private key within the <see cref="IRegistrationStore"/>.
        /// </summary>
        RegistrationPrivateKeyFailure,

        /// <summary>
        /// Issue saving the ek public key within the <see cref="IRegistrationStore"/>.
        /// </summary>
        EkPublicKeyFailure,

        /// <summary>
        /// Issue saving the encryption public key within the <see cref="IRegistrationStore"/>.
        /// </summary>
        EncryptionPublicKeyFailure,

        /// <summary>
        /// Issue saving the encryption private key within the <see cref="IRegistrationStore"/>.
        /// </summary>
        EncryptionPrivateKeyFailure,

        /// <summary>
        /// Issue saving the Ek Ecc Cert within the <see cref="IRegistrationStore"/>.
        /// </summary>
        EkEccCertFailure,

        /// <summary>
        /// Issue saving the server save date within the <see cref="IRegistrationStore"/>.
        /// </summary>
        ServerDateTimeOffsetFailure,

        // The names the secure storage helper reports failures under.
        IdentityCert = CertificateStoreFailure,
        Agentid = AgentIdStoreFailure,
        TenantUuid = TenantUUIDFailure,
        TenantPublicKey = TenantPublicKeyFailure,
        TenantPrivateKey = TenantPrivateKeyFailure,
        TenantCert = TenantCertificateFailure,
        DeviceValidation = DeviceValidationsFailure,
        RegistrationPublicKey = RegistrationPublicKeyFailure,
        RegistrationPrivateKey = RegistrationPrivateKeyFailure,
        EkPublicKey = EkPublicKeyFailure,
        EncryptionPublicKey = EncryptionPublicKeyFailure,
        EncryptionPrivateKey = EncryptionPrivateKeyFailure,
        Ek = EkEccCertFailure,
        ServerDateTimeOffset = ServerDateTimeOffsetFailure,
    }

    /// <summary>
    /// Status on the result of a device registration.
    /// </summary>
    public enum ReregisterStatus
    {
        /// <summary>
        /// Registration was successful.
        /// </summary>
        Success,

        /// <summary>
        /// Registration failed.
        /// </summary>
        Fail,

        /// <summary>
        /// Registration being ignored because of challenge cooldown requirements.
        /// </summary>
        IgnoredChallengeCooldown,

        /// <summary>
        /// Device already registered.
        /// </summary>
        AlreadyRegistered,

        // The names the device managers report under.
        Failed = Fail,
        Error = Fail,
        NotNeeded = AlreadyRegistered,
    }

    /// <summary>
    /// Specific errors that may be encountered within the Tenant Info.
    /// </summary>
    public enum TenantInfoFailure
    {
        /// <summary>
        /// Unknown error.
        /// </summary>
        NotSet,

        /// <summary>
        /// The supplied tenant name is invalid.
        /// </summary>
        TenantNameInvalid,

        /// <summary>
        /// The supplied tenant API key is invalid.
        /// </summary>
        TenantApiKeyInvalid,
    }

    /// <summary>
    /// Specific errors that may be encountered within the Tpm layer.
    /// </summary>
    public enum TpmErrors
    {
        /// <summary>
        /// Unknown error.
        /// </summary>
        NotSet,

        /// <summary>
        /// Ek failed to retrieve from Tpm.
        /// </summary>
        RetrieveEkFailure,

        /// <summary>
        /// Srk failed to retrieve from Tpm.
        /// </summary>
        RetrieveSrkFailure,

        /// <summary>
        /// Prk Policy failed to retrieve from Tpm.
        /// </summary>
        PrkPolicyFailure,

        /// <summary>
        /// Prk Auth failed to retrieve from Tpm.
        /// </summary>
        PrkAuthFailure,

        /// <summary>
        /// Key failed to create on Tpm.
        /// </summary>
        CreateKeyFailure,

        /// <summary>
        /// Key failed to load to load on Tpm.
        /// </summary>
        LoadKeyFailure,

        /// <summary>
        /// Failed to activate the credentials on the Tpm.
        /// </summary>
        ActivateCredentialFailure,

        /// <summary>
        /// Failed to sign data on the Tpm.
        /// </summary>
        SignFailure,

        /// <summary>
        /// Failed to decrypt data on the Tpm.
        /// </summary>
        DecryptFailure,

        /// <summary>
        /// Failed to create EK on the Tpm.
        /// </summary>
        CreateMissingEkFailure,

        /// <summary>
        /// Failed to create transient EK on the Tpm.
        /// </summary>
        RetrieveTempEkFailure,

        /// <summary>
        /// Failed to create SRK on the Tpm.
        /// </summary>
        CreateMissingSrkFailure,

        /// <summary>
        /// Failed to create transient SRK on the Tpm.
        /// </summary>
        RetrieveTempSrkFailure,
    }
}
