/*
 * Builds an IZutrittskontrolleManagementClientService in two steps. The public method checks its
 * arguments, creates an identity management client for the given IDM URL and principal, and asks
 * it for the service registered under the ZKM category for the principal's MandantToken. The
 * private overload then parses that service's ConnectionUrl into a Uri, builds a ZKClient from a
 * named HttpClient, the principal's AuthToken and its IsJWT flag, and wraps the ZKClient in
 * ZutrittskontrolleManagementClientService. A blank argument or a null lookup result raises an
 * exception instead of returning null.
 */
using LORVENIA.Base.Service;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.ClientServices;
using System.Reflection;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services.ClientServices
{
    public class ZutrittskontrolleManagementClientFactoryService :
        LORVENIA.Base.Service.BusinessLayer.Services.ClientFactoryService,
        IZutrittskontrolleManagementClientFactoryService
    {
        private readonly log4net.ILog _logger =
            log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Read from GlobalConst once, when the type initializes, so every instance looks up the
        /// same category.
        /// </summary>
        private static readonly string _ZKServiceCategoryToken = GlobalConst.ZKMServiceCategory;

        public ZutrittskontrolleManagementClientFactoryService(IIdmIdentityManagementUrlResolverClientService idmIdentityManagementUrlResolverClientService,
            IHttpClientFactory httpClientFactory)
            : base(idmIdentityManagementUrlResolverClientService, httpClientFactory)
        {
        }


        public IZutrittskontrolleManagementClientService CreateZutrittkontrolleManagementClient(string idmServiceUrl, AuthPrincipalModel authPrincipalModel)
        {
            if (string.IsNullOrWhiteSpace(idmServiceUrl))
                throw new ArgumentNullException(nameof(idmServiceUrl));
            if (authPrincipalModel == null)
                throw new ArgumentNullException(nameof(authPrincipalModel));

            // The doubled braces survive string interpolation as a literal {0}, which is passed to
            // the logging extension together with idmServiceUrl.
            _logger.LORVENIADebug($"{nameof(CreateZutrittkontrolleManagementClient)} Idm-Url: {{0}} ...", idmServiceUrl);

            var idmClientService = CreateIdentityManagementClientService(idmServiceUrl, authPrincipalModel);
            if (idmClientService == null)
                throw new NullReferenceException($"{nameof(idmClientService)}");

            // The lookup is made per Mandant, so the same IDM URL can yield different ZK services
            // for principals with different MandantToken values.
            var zkmServiceModel = idmClientService.GetServiceByCategoryForMandantV2(_ZKServiceCategoryToken, authPrincipalModel.MandantToken);
            if (zkmServiceModel == null)
                throw new NullReferenceException($"Service with ZKServiceCategoryToken: {_ZKServiceCategoryToken} for Mandant {authPrincipalModel.MandantToken} is missing");

            // Only ConnectionUrl is taken from the looked-up service. The overload checks it
            // again, so a blank URL there surfaces as an ArgumentNullException naming
            // zkmServiceUrl.
            return CreateZutrittkontrolleManagementClient(zkmServiceModel.ConnectionUrl, authPrincipalModel.AuthToken, authPrincipalModel.IsJWT);
        }

        private IZutrittskontrolleManagementClientService CreateZutrittkontrolleManagementClient(string zkmServiceUrl, string authToken, bool isJWT)
        {
            if (string.IsNullOrWhiteSpace(zkmServiceUrl))
                throw new ArgumentNullException(nameof(zkmServiceUrl));
            if (string.IsNullOrWhiteSpace(authToken))
                throw new ArgumentNullException(nameof(authToken));

            // Trim removes surrounding whitespace before parsing. A relative or malformed URL
            // makes the Uri constructor throw UriFormatException.
            var zkmServiceUri = new Uri(zkmServiceUrl.Trim());
            // _HttpClientFactory comes from the base class. The HttpClient is requested by the
            // name in GlobalConst.RenbetixDefaultHttpClientName, so it gets whatever configuration
            // was registered under that name.
            var zkClient = new ZK.Client.ZKClient(zkmServiceUri, _HttpClientFactory.CreateClient(GlobalConst.RenbetixDefaultHttpClientName), authToken, isJWT);
            if (zkClient == null)
                throw new NullReferenceException($"{nameof(zkClient)}");
            _logger.LORVENIADebug($"{nameof(CreateZutrittkontrolleManagementClient)} ZK-Service-Url: {{0}}", zkmServiceUri.ToString());

            // The new service holds the ZKClient for its whole lifetime, so its calls use the URL
            // and token fixed here.
            return new ZutrittskontrolleManagementClientService(zkClient);
        }
    }
}
