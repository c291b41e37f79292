namespace Torritix.TrustedDevice.Common.Enums
{
    /// <summary>
    /// Outcome of a verification (ME, CVE, SCV) or of the server request behind it.
    /// </summary>
    public enum VerificationResult
    {
        Unknown = 0,
        Success,
        Failure,
        Failed,
        Error,
        Inconclusive,
        TamperingDetected,
        AuthenticationFailure,
        DriverError,
        InvalidParameter,
        InvalidResponse,
        EcDataNotPresent,
        NetworkError,
        NetworkConnectionError,
        NetworkConnectionFailure,
        ServerError,
        ServerInternalError,
        UnsupportedPlatform,
        PlatformUnsupported,
        NotPerformedError,
        NotPerformedNoDll,
        NotPerformedUnknown,
        NotPerformedUnsupported,
        Good,
        Moderate,
        Trusted,
        Untrusted
    }

    /// <summary>
    /// Why a server request failed beyond its HTTP status.
    /// </summary>
    public enum ServerResponseErrorKind
    {
        None,
        PlatformNotSupported,
        VersionNotSupported
    }

    /// <summary>
    /// Ids of the events the plug-ins write to the Windows event log.
    /// </summary>
    public enum EventId
    {
        ERROR = 1,
        WARN = 2,
        GoodRemote = 100,
        FailRemote = 101,
        ErrRemote = 102,
        MEValidationError = 110,
        MEValidationWarn = 111,
        CalderaUpdateSuccess = 200,
        CalderaUpdateError = 201,
        CalderaUpdateWarning = 202,
        CalderaUpdateSuccess_Telemetry = 210,
        CalderaUpdateError_Telemetry = 211,
        CalderaUpdateWarning_Telemetry = 212,
        OutOfDateBiosVersion = 220,
        NewCorruptImage = 230,
        ExistingCorruptImage = 231,
        CVEVERIFIED_SUCCESSFULLY_CALLED = 300,
        CVEVERIFIED_NOT_SUCCESSFULLY_CALLED = 301,
        CveRemediationCompleted = 302,
        SCVPass = 400,
        SCVNotPerformedError = 401,
        SCVNotPerformedUnsupported = 402,
        SecurityScoreSuccess = 500,
        SecurityScoreFailure = 501,
        SecurityScoreWarning = 502,
        IndicatorOfAttackTripped = 600,
        IndicatorOfAttackReduced = 601,
        IndicatorOfAttackCleared = 602
    }

    /// <summary>
    /// Event log sources the plug-ins write under.
    /// </summary>
    public enum EventLogSource
    {
        Application,
        TrustedDevice,
        TorritixTrustedDevice,
        PresAgent,
        CVEVerification,
        CveVerificationPluginV1
    }

    /// <summary>
    /// Which server environment a plug-in talks to (policy BaseUri, registry override "BaseUri"): the index of
    /// its server in the policy's servers, which list them in this order (029's ScvPolicy).
    /// </summary>
    public enum ServerEnvironment
    {
        Production = 0,
        Staging = 1,
        Test = 2,
        Development = 3,
        Local = 4
    }
}

namespace Torritix.TrustedDevice.Common.Enums
{
    /// <summary>
    /// Components of the security score (telemetry requests name one).
    /// </summary>
    public enum SecurityScoreComponent
    {
        None = 0,
        FirstComponent = 1,
        AntiVirus = FirstComponent,
        Firewall,
        DiskEncryption,
        Tpm,
        BiosAdminPassword,
        BiosVerification,
        MEVerification,
        CveVerification,
        IndicatorsOfAttack,
        ScVerificationV2,
        Endpoint
    }
}
