/*
 * Builds client-service objects for identity management, authentication, several DataHub variants,
 * the DataHub web app and firmware endpoints. Each factory method checks its arguments, logs, gets
 * an HttpClient by name from the injected IHttpClientFactory, builds a library client from the URL
 * (plus auth token and JWT flag where needed), and wraps it in a service object. The DataHub and
 * web-app factories get their HttpClient through CreateHttpClient, where a flag chooses the named
 * client. The identity-management, URL-based authentication and firmware factories always use the
 * default name. The parameterless authentication factory resolves from the Unity container
 * instead, and no state is kept between calls apart from the injected dependencies and the logger.
 */
using System.Net.Http;
using System.Reflection;
using Authentication.Client;
using RENBETIX.Extensions.Services;
using DataHub.Client;
using LORVENIA.Base.Service.BusinessLayer.Services.ClientServices;
using LORVENIA.Base.Service.BusinessLayer.Services.TService.ClientServices;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TService.ClientServices;
using IdentityManagement.Client;
using log4net;
using Unity;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

public class ClientFactoryService : IClientFactoryService
{
    /// <summary>
    /// The logger is bound to the entry assembly's logging repository under the service logger
    /// name; the `!` only silences the nullable warning from GetEntryAssembly.
    /// </summary>
    private readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly()!, GlobalConst.LoggerNameService);

    /// <summary>
    /// Used only by the URL-based CreateIdmAuthenticationClient, to turn an identity-management
    /// base URL into the authentication service's connection URL.
    /// </summary>
    private readonly IIdmIdentityManagementUrlResolverClientService _IdmIdentityManagementUrlResolverClientService;

    /// <summary>
    /// This factory is shared by every client-building method here; it is protected so derived
    /// factories can request the same named clients.
    /// </summary>
    protected readonly IHttpClientFactory _HttpClientFactory;

    public ClientFactoryService(
        IIdmIdentityManagementUrlResolverClientService idmIdentityManagementUrlResolverClientService,
        IHttpClientFactory httpClientFactory)
    {
        // Null dependencies are rejected here, so none of the factory methods needs to check these
        // fields again.
        _IdmIdentityManagementUrlResolverClientService = idmIdentityManagementUrlResolverClientService ??
                                                         throw new ArgumentNullException(
                                                             nameof(idmIdentityManagementUrlResolverClientService));

        _HttpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));

    }

    /// <summary>
    /// Asks the resolver for the authentication service model at idmServiceUrl, then builds an
    /// AuthenticationClient against the model's ConnectionUrl using the default named HttpClient. A
    /// blank argument, a null model and a blank ConnectionUrl each raise ArgumentNullException, and
    /// an unparsable URL makes the Uri constructor throw.
    /// </summary>
    public AuthenticationClient CreateIdmAuthenticationClient(string idmServiceUrl)
    {
        if (string.IsNullOrWhiteSpace(idmServiceUrl))
        {
            throw new ArgumentNullException(nameof(idmServiceUrl));
        }
        
        _logger.LORVENIATraceFormat(
            "CreateAuthenticationClient IDM-Service-Url: '{0}' ...", idmServiceUrl);

        // The URL is handed to Uri untrimmed here, whereas the other factories call Trim first, so
        // leading or trailing whitespace is not stripped on this path.
        var resultUrl =
            _IdmIdentityManagementUrlResolverClientService.GetAuthenticationService(new Uri(idmServiceUrl));

        if (resultUrl == null)
        {
            throw new ArgumentNullException("Could not get AuthServiceModel from '" +
                                            idmServiceUrl + "'");
        }

        // Checking ConnectionUrl before it is used keeps an empty string away from the Uri
        // constructor, which would reject it with a less specific exception.
        if (string.IsNullOrWhiteSpace(resultUrl.ConnectionUrl))
        {
            throw new ArgumentNullException("AuthenticationServiceUrl null or empty");
        }

        // The client's base address is the resolved ConnectionUrl, not the idmServiceUrl the
        // caller passed in.
        var authenticationClient = new AuthenticationClient(new Uri(resultUrl.ConnectionUrl),
            _HttpClientFactory.CreateClient(GlobalConst.RenbetixDefaultHttpClientName));

        _logger.LORVENIADebug(
            "CreateAuthenticationClient Auth-Service-Url: '{0}'", resultUrl.ConnectionUrl.ToString());

        return authenticationClient;
    }

    /// <summary>
    /// Returns whatever IIdmAuthClientService registration the configured Unity container produces,
    /// so its endpoint and settings come from that registration and not from any argument; a failed
    /// resolution surfaces as a Unity exception.
    /// </summary>
    public IIdmAuthClientService CreateIdmAuthenticationClient()
    {
        _logger.LORVENIATraceFormat(
            "CreateAuthenticationClient ...");

        var idmAuthClientService =
            UnityConfigBaseService.GetConfiguredContainer().Resolve<IIdmAuthClientService>();

        _logger.LORVENIADebug(
            "CreateAuthenticationClient created");

        return idmAuthClientService;
    }

    /// <summary>
    /// Unpacks the principal's token and JWT flag for CreateIdmClientService, which is where a
    /// blank token is rejected.
    /// </summary>
    public IIdmIdentityManagementClientService CreateIdentityManagementClientService(string idmServiceUrl, AuthPrincipalModel authPrincipalModel)
    {
        if (string.IsNullOrWhiteSpace(idmServiceUrl))
        {
            throw new ArgumentNullException(nameof(idmServiceUrl));
        }

        if (authPrincipalModel == null)
        {
            throw new ArgumentNullException(nameof(authPrincipalModel));
        }

        return CreateIdmClientService(idmServiceUrl, authPrincipalModel.AuthToken, authPrincipalModel.IsJWT);
    }

    /// <summary>
    /// The URL check is repeated because this method may also be reached from other members; a
    /// blank token is rejected before any client is built.
    /// </summary>
    private IIdmIdentityManagementClientService CreateIdmClientService(string idmServiceUrl, string? authToken, bool isJWT)
    {
        if (string.IsNullOrWhiteSpace(idmServiceUrl))
        {
            throw new ArgumentNullException(nameof(idmServiceUrl));
        }

        if (string.IsNullOrWhiteSpace(authToken))
        {
            throw new ArgumentNullException(nameof(authToken));
        }

        _logger.LORVENIATraceFormat(
            "CreateIdentityManagementClient IDM-Service-Url: '{0}' isJWT '{1}' ...", idmServiceUrl,
            isJWT.ToString());

        var url = new Uri(idmServiceUrl.Trim());
        // The `!` on CreateClient only suppresses nullable analysis; the token and JWT flag go
        // straight to IdentityManagementClient, which decides how they are sent.
        var idmClientService = new IdmIdentityManagementClientService(new IdentityManagementClient(url,
            _HttpClientFactory.CreateClient(GlobalConst.RenbetixDefaultHttpClientName)!, authToken, isJWT));

        _logger.LORVENIADebug(
            "CreateIdentityManagementClient IDM-Service-Url: '{0}' isJWT '{1}'", url.ToString(),
            isJWT.ToString());

        return idmClientService;
    }

    /// <summary>
    /// This is the original DataHub client path. The SSL flag reaches CreateHttpClient, so true
    /// selects the client registered under the disabled-validation name.
    /// </summary>
    [Obsolete]
    public IIdmDataHubClientService CreateDataHubClient(string dataHubServiceUrl, AuthPrincipalModel authPrincipalModel, bool isDisabledSslCertificateValidation)
    {
        if (string.IsNullOrWhiteSpace(dataHubServiceUrl))
        {
            throw new ArgumentNullException(nameof(dataHubServiceUrl));
        }

        if (authPrincipalModel == null)
        {
            throw new ArgumentNullException(nameof(authPrincipalModel));
        }

        if (string.IsNullOrWhiteSpace(authPrincipalModel.AuthToken))
        {
            // nameof(authPrincipalModel.AuthToken) evaluates to "AuthToken", so that is the
            // parameter name the exception reports.
            throw new ArgumentNullException(nameof(authPrincipalModel.AuthToken));
        }

        _logger.LORVENIATraceFormat(
            "CreateDataHubClient DataHub-Service-Url: '{0}' isJWT '{1}' isDisabledSslCertificateValidation '{2}' ...",
            dataHubServiceUrl.ToString(), authPrincipalModel.IsJWT.ToString(),
            isDisabledSslCertificateValidation.ToString());

        // The URL is parsed only after all three checks pass, so a blank URL gives
        // ArgumentNullException rather than a Uri parsing error.
        var url = new Uri(dataHubServiceUrl.Trim());

        var client = CreateHttpClient(isDisabledSslCertificateValidation);

        var dataHubClient = new DataHubClient(url, client, authPrincipalModel.AuthToken, authPrincipalModel.IsJWT);

        _logger.LORVENIADebug(
            "CreateDataHubClient DataHub-Service-Url: {0} isJWT '{1}' isDisabledSslCertificateValidation '{2}'",
            dataHubServiceUrl.ToString(), authPrincipalModel.IsJWT.ToString(),
            isDisabledSslCertificateValidation.ToString());

        return new IdmDataHubClientService(dataHubClient);
    }

    /// <summary>
    /// This follows the same steps as CreateDataHubClient but builds the DataHubClient type from
    /// the TService namespace and wraps it in the TService service type.
    /// </summary>
    [Obsolete("Use CreateDataHubV2TServiceClient")]
    public ITServiceDataHubClientService CreateDataHubTServiceClient(string dataHubServiceUrl, AuthPrincipalModel authPrincipalModel, bool isDisabledSslCertificateValidation)
    {
        if (string.IsNullOrWhiteSpace(dataHubServiceUrl))
        {
            throw new ArgumentNullException(nameof(dataHubServiceUrl));
        }

        if (authPrincipalModel == null)
        {
            throw new ArgumentNullException(nameof(authPrincipalModel));
        }

        if (string.IsNullOrWhiteSpace(authPrincipalModel.AuthToken))
        {
            throw new ArgumentNullException(nameof(authPrincipalModel.AuthToken));
        }

        _logger.LORVENIATraceFormat(
            "CreateDataHubTServiceClient DataHub-Service-Url: '{0}' isJWT '{1}' isDisabledSslCertificateValidation '{2}' ...",
            dataHubServiceUrl.ToString(), authPrincipalModel.IsJWT.ToString(),
            isDisabledSslCertificateValidation.ToString());

        var url = new Uri(dataHubServiceUrl.Trim());

        var client = CreateHttpClient(isDisabledSslCertificateValidation);

        // global:: makes the name resolve from the root namespace, which keeps it apart from any
        // nearer DataHub name in scope.
        var dataHubClient = new global::DataHub.Client.TService.DataHubClient(url, client, authPrincipalModel.AuthToken, authPrincipalModel.IsJWT);

        _logger.LORVENIADebug(
            "CreateDataHubTServiceClient DataHub-Service-Url: {0} isJWT '{1}' isDisabledSslCertificateValidation '{2}'",
            dataHubServiceUrl.ToString(), authPrincipalModel.IsJWT.ToString(),
            isDisabledSslCertificateValidation.ToString());

        return new TServiceDataHubClientService(dataHubClient);
    }

    /// <summary>
    /// The V2 DataHub factory keeps the same validation, trimming and HttpClient choice as the
    /// other DataHub factories; only the client and wrapper types differ.
    /// </summary>
    public IIdmDataHubV2ClientService CreateDataHubV2Client(string dataHubServiceUrl, AuthPrincipalModel authPrincipalModel, bool isDisabledSslCertificateValidation)
    {
        if (string.IsNullOrWhiteSpace(dataHubServiceUrl))
        {
            throw new ArgumentNullException(nameof(dataHubServiceUrl));
        }

        if (authPrincipalModel == null)
        {
            throw new ArgumentNullException(nameof(authPrincipalModel));
        }

        if (string.IsNullOrWhiteSpace(authPrincipalModel.AuthToken))
        {
            throw new ArgumentNullException(nameof(authPrincipalModel.AuthToken));
        }

        _logger.LORVENIATraceFormat(
            "CreateDataHubV2Client DataHub-Service-Url: '{0}' IsJwt '{1}' isDisabledSslCertificateValidation '{2}' ...",
            dataHubServiceUrl.ToString(), authPrincipalModel.IsJWT.ToString(),
            isDisabledSslCertificateValidation.ToString());

        var url = new Uri(dataHubServiceUrl.Trim());

        var client = CreateHttpClient(isDisabledSslCertificateValidation);

        var dataHubClient = new DataHubV2Client(url, client, authPrincipalModel.AuthToken, authPrincipalModel.IsJWT);

        _logger.LORVENIADebug(
            "CreateDataHubV2Client DataHub-Service-Url: '{0}' IsJwt '{1}'  isDisabledSslCertificateValidation '{2}'",
            dataHubServiceUrl.ToString(), authPrincipalModel.IsJWT.ToString(),
            isDisabledSslCertificateValidation.ToString());

        return new IdmDataHubV2ClientService(dataHubClient);
    }

    /// <summary>
    /// This is the TService counterpart of CreateDataHubV2Client, using the V2 client from the
    /// TService namespace.
    /// </summary>
    public ITServiceDataHubV2ClientService CreateDataHubV2TServiceClient(string dataHubServiceUrl, AuthPrincipalModel authPrincipalModel, bool isDisabledSslCertificateValidation)
    {
        if (string.IsNullOrWhiteSpace(dataHubServiceUrl))
        {
            throw new ArgumentNullException(nameof(dataHubServiceUrl));
        }

        if (authPrincipalModel == null)
        {
            throw new ArgumentNullException(nameof(authPrincipalModel));
        }

        if (string.IsNullOrWhiteSpace(authPrincipalModel.AuthToken))
        {
            throw new ArgumentNullException(nameof(authPrincipalModel.AuthToken));
        }

        _logger.LORVENIATraceFormat(
            "CreateDataHubV2TServiceClient DataHub-Service-Url: '{0}' IsJwt '{1}' isDisabledSslCertificateValidation '{2}' ...",
            dataHubServiceUrl.ToString(), authPrincipalModel.IsJWT.ToString(),
            isDisabledSslCertificateValidation.ToString());

        var url = new Uri(dataHubServiceUrl.Trim());

        var client = CreateHttpClient(isDisabledSslCertificateValidation);

        var dataHubClient = new global::DataHub.Client.TService.DataHubV2Client(url, client, authPrincipalModel.AuthToken, authPrincipalModel.IsJWT);

        _logger.LORVENIADebug(
            "CreateDataHubV2TServiceClient TService-DataHub-Service-Url: '{0}' IsJwt '{1}'  isDisabledSslCertificateValidation '{2}'",
            dataHubServiceUrl.ToString(), authPrincipalModel.IsJWT.ToString(),
            isDisabledSslCertificateValidation.ToString());

        return new TServiceDataHubV2ClientService(dataHubClient);
    }
    
    /// <summary>
    /// The flag only chooses which named client configuration to request. For example, false (the
    /// default) gives RenbetixDefaultHttpClientName and true gives
    /// DisabledSslValidationHttpClientName, and the actual creation is left to
    /// HttpClientFactoryService.
    /// </summary>
    public HttpClient CreateHttpClient(bool isDisabledSslCertificateValidation = false)
    {
        _logger.LORVENIADebug("Enter CreateHttpClient isDisabledSslCertificateValidation '{0}' ...", isDisabledSslCertificateValidation.ToString());
        // The try/finally ensures the leave entry is logged even when client creation throws.
        try
        {
            if (isDisabledSslCertificateValidation)
            {
                return HttpClientFactoryService.CreateHttpClient(_HttpClientFactory, GlobalConst.DisabledSslValidationHttpClientName);
            }

            return HttpClientFactoryService.CreateHttpClient(_HttpClientFactory, GlobalConst.RenbetixDefaultHttpClientName);
        }
        finally
        {
            _logger.LORVENIADebug("Leave CreateHttpClient isDisabledSslCertificateValidation '{0}'", isDisabledSslCertificateValidation.ToString());
        }
    }

    /// <summary>
    /// The URL and principal are nullable in the signature, but the checks below throw for null or
    /// blank values, so past them both are non-null. The URL is passed on as a raw, untrimmed
    /// string instead of a Uri.
    /// </summary>
    public IIdmDataHubWebAppClientService CreateDataHubWebAppClient(
        string? dataHubWebAppUrl,
        AuthPrincipalModel? authPrincipalModel,
        bool isDisabledSslCertificateValidation)
    {
        // This enter entry is logged before validation, so a null URL is still recorded; the `!`
        // only silences the nullable warning for the format argument.
        _logger.LORVENIADebug("Enter CreateDataHubWebAppClient DataHubWebAppUrl '{0}'", dataHubWebAppUrl!);

        if (string.IsNullOrWhiteSpace(dataHubWebAppUrl))
        {
            throw new ArgumentNullException(nameof(dataHubWebAppUrl));
        }

        if (authPrincipalModel == null)
        {
            throw new ArgumentNullException(nameof(authPrincipalModel));
        }

        if (string.IsNullOrWhiteSpace(authPrincipalModel.AuthToken))
        {
            throw new ArgumentNullException(nameof(authPrincipalModel.AuthToken));
        }

        // The try starts after validation, so the leave entry is logged only for calls that got
        // past the argument checks, whether they then succeed or throw.
        try
        {
            _logger.LORVENIATraceFormat(
                "CreateDataHubWebAppClient DataHub-WebApp-Url: '{0}' IsJwt '{1}' isDisabledSslCertificateValidation '{2}' ...",
                dataHubWebAppUrl.ToString(), authPrincipalModel.IsJWT.ToString(),
                isDisabledSslCertificateValidation.ToString());

            #pragma warning disable CS0618
            var client = CreateHttpClient(isDisabledSslCertificateValidation);

            var dataHubClient = new DataHubWebAppV2Client(dataHubWebAppUrl, client, authPrincipalModel.AuthToken, authPrincipalModel.IsJWT);

            _logger.LORVENIADebug(
                "CreateDataHubWebAppClient DataHub-WebApp-Url: '{0}' IsJwt '{1}'  isDisabledSslCertificateValidation '{2}'",
                dataHubWebAppUrl.ToString(), authPrincipalModel.IsJWT.ToString(),
                isDisabledSslCertificateValidation.ToString());

            return new IdmDataHubWebAppClientService(dataHubClient);
        }
        finally
        {
            _logger.LORVENIADebug("Leave CreateDataHubWebAppClient DataHubWebAppUrl '{0}'", dataHubWebAppUrl!);
        }
    }

    /// <summary>
    /// This is the TService counterpart of CreateDataHubWebAppClient: it has the same checks, the
    /// same logging around the try block and the same HttpClient choice, and builds the TService
    /// web-app client from the raw URL string.
    /// </summary>
    public ITServiceDataHubWebAppClientService CreateDataHubWebAppTServiceClient(string? dataHubWebAppUrl,
        AuthPrincipalModel? authPrincipalModel, bool isDisabledSslCertificateValidation)
    {
        _logger.LORVENIADebug("Enter CreateDataHubWebAppTServiceClient DataHubWebAppUrl '{0}'", dataHubWebAppUrl!);

        if (string.IsNullOrWhiteSpace(dataHubWebAppUrl))
        {
            throw new ArgumentNullException(nameof(dataHubWebAppUrl));
        }

        if (authPrincipalModel == null)
        {
            throw new ArgumentNullException(nameof(authPrincipalModel));
        }

        if (string.IsNullOrWhiteSpace(authPrincipalModel.AuthToken))
        {
            throw new ArgumentNullException(nameof(authPrincipalModel.AuthToken));
        }

        try
        {
            _logger.LORVENIATraceFormat(
                "CreateDataHubWebAppTServiceClient DataHub-WebApp-Url: '{0}' IsJwt '{1}' isDisabledSslCertificateValidation '{2}' ...",
                dataHubWebAppUrl.ToString(), authPrincipalModel.IsJWT.ToString(),
                isDisabledSslCertificateValidation.ToString());

            #pragma warning disable CS0618
            var client = CreateHttpClient(isDisabledSslCertificateValidation);

            // As with the other TService factories, global:: keeps the type name from resolving
            // against a nearer DataHub name.
            var dataHubClient = new global::DataHub.Client.TService.DataHubWebAppV2Client(dataHubWebAppUrl, client,
                authPrincipalModel.AuthToken, authPrincipalModel.IsJWT);

            _logger.LORVENIADebug(
                "CreateDataHubWebAppTServiceClient DataHub-WebApp-Url: '{0}' IsJwt '{1}'  isDisabledSslCertificateValidation '{2}'",
                dataHubWebAppUrl.ToString(), authPrincipalModel.IsJWT.ToString(),
                isDisabledSslCertificateValidation.ToString());

            return new TServiceDataHubWebAppClientService(dataHubClient);
        }
        finally
        {
            _logger.LORVENIADebug("Leave CreateDataHubWebAppTServiceClient DataHubWebAppUrl '{0}'", dataHubWebAppUrl!);
        }
    }

    /// <summary>
    /// Builds a firmware client from a trimmed URL with the default named HttpClient and no auth
    /// token; there is no SSL flag on this path.
    /// </summary>
    public IIdmFirmwareClientService CreateIdmFirmwareClientService(string serviceUrl)
    {
        // Enter is logged before the URL is checked, so blank input still leaves a trace before
        // the exception.
        _logger.LORVENIATraceFormat("Enter CreateIdmFirmwareClientService Service-Url: '{0}' ...", serviceUrl);

        if (string.IsNullOrWhiteSpace(serviceUrl))
        {
            throw new ArgumentNullException(nameof(serviceUrl));
        }

        // Leave is logged in finally, so it appears both on success and when Uri parsing or client
        // construction throws.
        try
        {
            var url = new Uri(serviceUrl.Trim());
            var idmFirmwareService = new IdmFirmwareClientService(new FirmwareClient(url,
                _HttpClientFactory.CreateClient(GlobalConst.RenbetixDefaultHttpClientName)!));

            _logger.LORVENIADebug(
                "CreateIdmFirmwareClientService Service-Url: '{0}'", url.ToString());

            return idmFirmwareService;
        }
        finally
        {
            _logger.LORVENIATraceFormat("Leave CreateIdmFirmwareClientService Service-Url: '{0}'", serviceUrl);
        }
    }
}
