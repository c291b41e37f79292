/*
 * Builds a client for the ZW service of one Mandant in two steps. The public method creates an
 * identity-management client for the given URL and asks it for the service registered under the ZW
 * category for the principal's MandantToken. It then passes that service's connection URL, the
 * principal's auth token and its JWT flag to the private overload. The overload wraps a new
 * ZeitwirtschaftManagementClient in a ZeitwirtschaftManagementClientService. A missing input or a
 * missing lookup result ends in an exception rather than a null return.
 */
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using IdentityManagement.Service.NSwag;
using log4net;
using System;
using System.Net.Http;
using System.Reflection;
using ZW.Client;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services.ClientServices {
  public class ZWClientFactoryService(
    IIdmIdentityManagementUrlResolverClientService idmIdentityManagementUrlResolverClientService,
    IHttpClientFactory httpClientFactory) : ClientFactoryService(idmIdentityManagementUrlResolverClientService, httpClientFactory), IZWClientFactoryService {
    private readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameService);

    /// <summary>
    /// Every lookup uses this one category token, taken from a shared constant.
    /// </summary>
    private static readonly string _ZWServiceCategoryToken = ZWMServiceCategory;

    public IZeitwirtschaftManagementClientService CreateZeitwirtschaftManagementClient(string idmServiceUrl, AuthPrincipalModel authPrincipalModel)
    {
      if (string.IsNullOrWhiteSpace(idmServiceUrl))
      {
        throw new ArgumentNullException(nameof(idmServiceUrl));
      }

      if (authPrincipalModel is null)
      {
        throw new ArgumentNullException(nameof(authPrincipalModel));
      }

      _logger.LORVENIADebug($"{nameof(CreateZeitwirtschaftManagementClient)} Idm-Url: {{0}} ...", idmServiceUrl);

      var idmClientService = CreateIdentityManagementClientService(idmServiceUrl, authPrincipalModel);
      if (idmClientService is null)
      {
        throw new NullReferenceException($"{nameof(idmClientService)}");
      }

      // A missing service, or one without ConnectionUrl, becomes an exception that names the
      // category and Mandant. The failure therefore shows up here instead of when the Uri is
      // built.
      IdmServiceModel model = idmClientService.GetServiceByCategoryForMandantV2(_ZWServiceCategoryToken, authPrincipalModel.MandantToken);
      if (model?.ConnectionUrl == null)
      {
        throw new NullReferenceException($"Service with ZWServiceCategoryToken: {_ZWServiceCategoryToken} for Mandant {authPrincipalModel.MandantToken} is missing");
      }

      return CreateZeitwirtschaftManagementClient(model.ConnectionUrl, authPrincipalModel.AuthToken, authPrincipalModel.IsJWT);
    }

    private IZeitwirtschaftManagementClientService CreateZeitwirtschaftManagementClient(string zwmServiceUrl, string authToken, bool isJWT)
    {
      if (string.IsNullOrWhiteSpace(zwmServiceUrl))
      {
        throw new ArgumentNullException(nameof(zwmServiceUrl));
      }

      if (string.IsNullOrWhiteSpace(authToken))
      {
        throw new ArgumentNullException(nameof(authToken));
      }

      // The URL is trimmed before parsing, and a string that is not an absolute URI makes the Uri
      // constructor throw.
      var uri = new Uri(zwmServiceUrl.Trim());

      // The HTTP client comes from the injected factory under a fixed client name, so its settings
      // follow that named registration.
      var zwClient = new ZeitwirtschaftManagementClient(uri, _HttpClientFactory.CreateClient(RenbetixDefaultHttpClientName), authToken, isJWT);
      if (zwClient is null)
        throw new NullReferenceException($"{nameof(zwClient)}");

      _logger.LORVENIADebug($"{nameof(CreateZeitwirtschaftManagementClient)} ZW-Service-Url: {{0}}", uri.ToString());

      return new ZeitwirtschaftManagementClientService(zwClient);
    }
  }
}
