/*
 * Resolves which DataHub service endpoints and which DataHub web app a device should use, based on
 * its registration state. A Direct device gets entries built straight from its own ServiceUrl. For
 * a Registered device, ServiceUrl is the identity management endpoint: a client from the injected
 * factory looks up the services registered for the principal's mandant under the DataHub
 * categories. Both public methods check their argument first and then dispatch by state inside a
 * try block, so a failure in the private helpers is logged as fatal and becomes an empty array or
 * null rather than an exception.
 */
#region

using System;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using RENBETIX.Extensions.DataHub.Services;
using IdentityManagement.Service.NSwag;
using log4net;
using System.Reflection;

#endregion

namespace LORVENIA.Base.Service.BusinessLayer.Services;

public class DataHubUrlResolverService : IDataHubUrlResolverService
{
    /// <summary>
    /// Static, so every instance writes to the same service logger resolved from the entry
    /// assembly.
    /// </summary>
    protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

    /// <summary>
    /// Creates identity management clients; used only on the Registered path, with a new client
    /// created for each lookup.
    /// </summary>
    private readonly IClientFactoryService _ClientFactoryService;

    public DataHubUrlResolverService(
        IClientFactoryService idmClientFactoryService)
    {
        _ClientFactoryService = idmClientFactoryService ?? throw new ArgumentNullException(nameof(idmClientFactoryService));
    }

    /// <summary>
    /// Returns an empty array, never null, when the state is neither Direct nor Registered and when
    /// resolution throws. Only a null registerDeviceModel escapes as an exception, since that check
    /// sits outside the try.
    /// </summary>
    public IdmServiceModel[] GetDataHubServices(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel? authPrincipalModel = null)
    {
        if (registerDeviceModel == null)
        {
            throw new ArgumentNullException(nameof(registerDeviceModel));
        }

        try
        {
            if (registerDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Direct)
            {
                return GetDirectDataHubServices(registerDeviceModel);
            }

            if (registerDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Registered)
            {
                // authPrincipalModel may still be null here; the helper then throws
                // ArgumentNullException, which the catch below logs, so the caller gets an empty
                // array.
                return GetDataHubServicesFromIdm(authPrincipalModel!, registerDeviceModel);
            }
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal("DataHubUrlResolverService.GetDataHubServices", e);
        }

        return Array.Empty<IdmServiceModel>();
    }

    /// <summary>
    /// Mirrors GetDataHubServices for the single web app entry, but returns null instead of an
    /// empty array for unknown states and failures.
    /// </summary>
    public IdmServiceModel? GetDataHubWebApp(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel? authPrincipalModel = null)
    {
        if (registerDeviceModel == null)
        {
            throw new ArgumentNullException(nameof(registerDeviceModel));
        }

        try
        {
            if (registerDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Direct)
            {
                return GetDirectDataHubWebAppUrl(registerDeviceModel);
            }

            if (registerDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Registered)
            {
                return GetDataHubWebAppFromIdm(authPrincipalModel!, registerDeviceModel);
            }
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal("DataHubUrlResolverService.GetDataHubWebApp", e);
        }

        return null;
    }

    /// <summary>
    /// A blank ServiceUrl throws here, but GetDataHubWebApp catches it and returns null. The
    /// connection URL is derived from ServiceUrl by the DataHubWebAppUrlResolverService helper, and
    /// Name and ServiceToken both carry the same fixed label.
    /// </summary>
    private static IdmServiceModel GetDirectDataHubWebAppUrl(RegisterDeviceModel registerDeviceModel)
    {
        if (string.IsNullOrWhiteSpace(registerDeviceModel?.ServiceUrl))
        {
            throw new ArgumentNullException(nameof(registerDeviceModel.ServiceUrl));
        }

        var url = DataHubWebAppUrlResolverService.GetLocalDataHubWebAppUrl(registerDeviceModel.ServiceUrl);

        IdmServiceModel idmServiceModel = new()
        {
            Name = "DirectDataHubWebApp",
            ConnectionUrl = url,
            ServiceToken = "DirectDataHubWebApp"
        };

        _logger.LORVENIADebug("GetDirectDataHubWebAppUrl. Using DataHubWebAppUrl '{0}'", url);

        return idmServiceModel;
    }

    /// <summary>
    /// Wraps ServiceUrl unchanged in a single-element array; for example, a ServiceUrl of X yields
    /// one entry whose ConnectionUrl is X.
    /// </summary>
    private static IdmServiceModel[] GetDirectDataHubServices(RegisterDeviceModel registerDeviceModel)
    {
        if (string.IsNullOrWhiteSpace(registerDeviceModel?.ServiceUrl))
        {
            throw new ArgumentNullException(nameof(registerDeviceModel.ServiceUrl));
        }

        IdmServiceModel idmServiceModel = new()
        {
            Name = "DirectDataHub",
            ConnectionUrl = registerDeviceModel.ServiceUrl,
            ServiceToken = "DirectDataHub"
        };

        _logger.LORVENIADebug("GetDirectDataHubServices Url '{0}'", idmServiceModel.ConnectionUrl);

        return [idmServiceModel];
    }

    /// <summary>
    /// On this path ServiceUrl is not the DataHub address: it addresses the identity management
    /// service, which is asked for every service in the DataHub category for the principal's
    /// mandant.
    /// </summary>
    private IdmServiceModel[] GetDataHubServicesFromIdm(
        AuthPrincipalModel authPrincipalModel,
        RegisterDeviceModel registerDeviceModel)
    {
        if (authPrincipalModel == null)
        {
            throw new ArgumentNullException(nameof(authPrincipalModel));
        }

        if (string.IsNullOrWhiteSpace(registerDeviceModel?.ServiceUrl))
        {
            throw new ArgumentNullException(nameof(registerDeviceModel.ServiceUrl));
        }

        _logger.LORVENIADebug("GetDataHubServicesFromIdm MandantToken '{0}' ...", authPrincipalModel.MandantToken);

        var idmClientService = _ClientFactoryService.CreateIdentityManagementClientService(registerDeviceModel.ServiceUrl, authPrincipalModel);

        var serviceV2Array = idmClientService!.GetServicesByCategoryForMandantV2(authPrincipalModel.MandantToken, GlobalConst.DataHubServiceCategory);

        // A null answer and an empty answer are handled alike, so the caller always receives an
        // array.
        if (serviceV2Array is null or { Length: 0 })
        {
            _logger.LORVENIAWarn("GetDataHubServicesFromIdm. No DataHubUrls found in IDM for Mandant '{0}' Category '{1}'.", null, authPrincipalModel.MandantToken, GlobalConst.DataHubServiceCategory);
            return [];
        }

        _logger.LORVENIADebug("GetDataHubServicesFromIdm MandantToken '{0}' DataHubs '{1}'", authPrincipalModel.MandantToken, serviceV2Array is not null ? serviceV2Array.Length.ToString() : null);

        return serviceV2Array;
    }

    private IdmServiceModel? GetDataHubWebAppFromIdm(
        AuthPrincipalModel authPrincipalModel,
        RegisterDeviceModel registerDeviceModel)
    {
        if (authPrincipalModel == null)
        {
            throw new ArgumentNullException(nameof(authPrincipalModel));
        }

        if (string.IsNullOrWhiteSpace(registerDeviceModel?.ServiceUrl))
        {
            throw new ArgumentNullException(nameof(registerDeviceModel.ServiceUrl));
        }

        _logger.LORVENIADebug("GetDataHubWebAppFromIdm MandantToken '{0}' ...", authPrincipalModel.MandantToken);

        var idmClientService = _ClientFactoryService.CreateIdentityManagementClientService(registerDeviceModel.ServiceUrl, authPrincipalModel);

        // Expects at most one web app per mandant; a null answer is logged as a warning and passed
        // on as null.
        var serviceV2 = idmClientService!.GetServiceByCategoryForMandantV2(GlobalConst.DataHubWebAppServiceCategory, authPrincipalModel.MandantToken);

        if (serviceV2 is null)
        {
            _logger.LORVENIAWarn("GetDataHubWebAppFromIdm. No DataHubWebApps found in IDM for Mandant '{0}' Category '{1}'.", null, authPrincipalModel.MandantToken, GlobalConst.DataHubWebAppServiceCategory);
            return null;
        }

        _logger.LORVENIADebug("GetDataHubWebAppFromIdm MandantToken '{0}' DataHubWebApp '{1}'", authPrincipalModel.MandantToken, serviceV2.ConnectionUrl);

        return serviceV2;
    }
}
