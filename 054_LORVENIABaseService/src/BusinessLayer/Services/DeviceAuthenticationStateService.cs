/*
 * Keeps one process-wide device authentication state and hands out snapshots of it.
 * GetAuthenticationModel runs under a single lock and picks a path by registration state. The
 * identity-management path obtains a device JWT and parses it into a principal. The TService path
 * builds a principal from the stored device secret and proves it with a test call to the first
 * DataHub. After a successful login, both paths refresh the cached DataHub service list and
 * web-app entry, which a snapshot also refetches when it finds them empty. All of this lives in
 * static fields, so every instance shares it, and constructing any instance wipes it.
 */
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Extensions.Authentication.Extensions;
using RENBETIX.Extensions.Authentication.Abstracts.Interfaces;
using RENBETIX.Extensions.DomainCore.Abstracts.Exceptions;
using DataHub.Service.NSwag;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TService.ClientServices;
using IdentityManagement.Service.NSwag;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography;

using log4net;
using LORVENIA.Base.Service.Globals;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
  public class DeviceAuthenticationStateService : IDeviceAuthenticationStateService
  {
    private readonly IClientFactoryService _ClientFactoryService =null;
    private readonly IDeviceIdentityService _DeviceIdentityService = null;
    private readonly IDataHubUrlResolverService _DataHubUrlResolverService = null;
    private readonly IIdmAuthenticationTokenGetHandler _IdmAuthenticationTokenGetHandler = null;
    private readonly IJWTTokenValidateHandler _JwtTokenValidateHandler = null;

    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    /// <summary>
    /// Throttle window for identity-management retries. When there is no token and the call is not
    /// forced, a new attempt is refused until this many hours after _LastAuthenticate.
    /// </summary>
    private static readonly int _AuthenticateMATHours = 2;

    /// <summary>
    /// _LockAuthenticate serialises whole login and snapshot flows. The other two locks only guard
    /// single reads and writes of the two cached DataHub fields.
    /// </summary>
    private static readonly object _LockDataHubServices = new object();
    private static readonly object _LockDataHubWebApp = new object();
    private static readonly object _LockAuthenticate = new object();

    /// <summary>
    /// Time of the last attempt that counts toward throttling. Its default, and its value after
    /// Logout, is MinValue, so the next identity-management call is not throttled.
    /// </summary>
    private static DateTimeOffset _LastAuthenticate;
    /// <summary>
    /// Cached IDM auth client. It is stored only after a successful identity-management login,
    /// reused on later calls, and cleared with the rest of the state.
    /// </summary>
    private static IIdmAuthClientService _AuthClientService = null;
    /// <summary>
    /// Current principal. Null means not authenticated, which makes GetAuthenticationModel return
    /// null.
    /// </summary>
    private static AuthPrincipalModel _AuthPrincipalModel = null;
    /// <summary>
    /// Holds an empty array rather than null after a reset or an empty lookup. GetDataHubServices
    /// treats either as missing and asks the resolver again.
    /// </summary>
    private static IdmServiceModel[] _DataHubServices = null;
    /// <summary>
    /// Null when no web app with a non-blank ConnectionUrl is known.
    /// </summary>
    private static IdmServiceModel _DataHubWebApp = null;

    public DeviceAuthenticationStateService(IClientFactoryService idmClientFactoryService, IDeviceIdentityService deviceIdentityService,
                                            IDataHubUrlResolverService dataHubUrlResolverService, IIdmAuthenticationTokenGetHandler idmAuthenticationTokenGetHandler,
                                            IJWTTokenValidateHandler jwtTokenValidateHandler)
    {
      _ClientFactoryService = idmClientFactoryService ?? throw new ArgumentNullException(nameof(idmClientFactoryService));
      _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
      _DataHubUrlResolverService = dataHubUrlResolverService ?? throw new ArgumentNullException(nameof(dataHubUrlResolverService));
      _IdmAuthenticationTokenGetHandler = idmAuthenticationTokenGetHandler ?? throw new ArgumentNullException(nameof(idmAuthenticationTokenGetHandler));
      _JwtTokenValidateHandler = jwtTokenValidateHandler ?? throw new ArgumentNullException(nameof(jwtTokenValidateHandler));

      // Because the state is static, creating any instance logs out every other instance as well.
      DeleteAuthenticationModelInternal();
    }
    /// <summary>
    /// Returns the cached list, or queries the resolver when it is null or empty. An empty result
    /// is stored again as empty, so the lookup repeats on every snapshot until a DataHub appears.
    /// </summary>
    private IdmServiceModel[] GetDataHubServices(RegisterDeviceModel registerDeviceModel)
    {
      IdmServiceModel[] dataHubServices = GetDataHubServicesInternal();
      if(dataHubServices is null || dataHubServices.Length < 1)
      {
        _logger.LORVENIADebug("DeviceAuthenticationStateService.GetDataHubServices null or empty. Try Update ...");
        return UpdateDataHubServices(registerDeviceModel);

      }
      return dataHubServices;
    }

    private IdmServiceModel[] GetDataHubServicesInternal()
    {
      lock(_LockDataHubServices)
      {
        return _DataHubServices;
      }
    }

    /// <summary>
    /// Same lazy pattern as GetDataHubServices, for the single web-app entry: a null cache triggers
    /// a resolver call each time.
    /// </summary>
    private IdmServiceModel GetDataHubWebApp(RegisterDeviceModel registerDeviceModel)
    {
      IdmServiceModel dataHubWebApp = GetDataHubWebAppInternal();

      if(dataHubWebApp is null)
      {
        _logger.LORVENIADebug("DeviceAuthenticationStateService.GetDataHubWebApp null. Try Update ...");
        return UpdateDataHubWebApp(registerDeviceModel);
      }
      return dataHubWebApp;
    }

    private IdmServiceModel GetDataHubWebAppInternal()
    {
      lock(_LockDataHubWebApp)
      {
        return _DataHubWebApp;
      }
    }

    /// <summary>
    /// Resets the lists, the web app, the principal and the cached client. _LastAuthenticate is
    /// left untouched so the retry throttle survives; only Logout also clears the time.
    /// </summary>
    private void DeleteAuthenticationModelInternal()
    {
      _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DeviceAuthenticationStateService), nameof(DeleteAuthenticationModelInternal));
      try
      {
        ResetDataHubServices();
        ResetDataHubWebapp();

        _AuthPrincipalModel = null;
        _AuthClientService = null;

      }
      finally
      { _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DeviceAuthenticationStateService), nameof(DeleteAuthenticationModelInternal)); }
    }

    /// <inheritdoc cref="IDeviceAuthenticationStateService.Logout"/>
    public void Logout()
    {
      _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DeviceAuthenticationStateService), nameof(Logout));
      try
      {
        lock(_LockAuthenticate)
        {
          DeleteAuthenticationModelInternal();

          // MinValue lifts the two-hour throttle, so the next Registered call tries to log in at
          // once.
          _LastAuthenticate = DateTimeOffset.MinValue;
        }
      }
      finally
      { _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DeviceAuthenticationStateService), nameof(Logout)); }
    }

    /// <inheritdoc cref="IDeviceAuthenticationStateService.GetAuthenticationModel(RegisterDeviceModel, bool)"/>
    public DeviceAuthenticationModel GetAuthenticationModel(RegisterDeviceModel registerDeviceModel, bool forceAuthentication = false)
    {
      _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DeviceAuthenticationStateService), nameof(GetAuthenticationModel), registerDeviceModel);
      try
      {
        // The whole check, login and snapshot sequence runs under one lock, so concurrent callers
        // are serialised and the principal and lists are updated together.
        lock(_LockAuthenticate)
        {
          // A null request also logs the device out before throwing.
          if(registerDeviceModel is null)
          {
            DeleteAuthenticationModelInternal();
            throw new ArgumentNullException(nameof(registerDeviceModel));
          }

          try
          {
            // Authentication
            if(registerDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Registered)
            {
              // The return value is unused. The outcome is read from _AuthPrincipalModel after the
              // catches.
              InternalGetIdmAuthenticationModel(registerDeviceModel, forceAuthentication);
            }
            else if(registerDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.RegisteredForTService)
            {
              InternalGetTServiceDataHubAuthenticationModel(registerDeviceModel, forceAuthentication);
            }
            else
            {
              // Any other registration state counts as unregistered and drops the state, so the
              // method returns null.
              DeleteAuthenticationModelInternal();
            }

          }
          catch(MATUnauthorizedAccessException ex)
          {
            // This is the only exception that reaches the caller, and only after the state is
            // cleared. DeviceAuthenticationV2Service reacts to it by unregistering and rebooting.
            _logger.LORVENIAError(nameof(GetAuthenticationModel) + " MAT Unauthorized", ex);
            DeleteAuthenticationModelInternal();
            throw;
          }
          catch(UnauthorizedAccessException ex)
          {
            // Plain unauthorized errors, such as a null principal or a JWT without an AuthToken
            // claim, clear the state and fall through to the null result instead of throwing.
            _logger.LORVENIAError(nameof(GetAuthenticationModel) + " Unauthorized", ex);
            DeleteAuthenticationModelInternal();
          }
          catch(Exception ex)
          {
            // Other failures, such as a failed DataHub check or a missing serial number, are only
            // logged. The previous principal, if any, stays and is still returned below.
            _logger.LORVENIAError(nameof(GetAuthenticationModel), ex);
          }

          // This is the single success test: a non-null principal, whether freshly obtained or
          // kept from an earlier call.
          if(_AuthPrincipalModel is null)
          {
            DeleteAuthenticationModelInternal();
            return null;
          }
          _logger.LORVENIADebug(nameof(GetAuthenticationModel) + ". authenticated. RegisterState '{0}'", registerDeviceModel.RegisterDeviceState.ToString());
          // Building the snapshot may still call the resolver for lists that are empty.
          return CreateDeviceAuthenticationModel(registerDeviceModel);
        }
      }
      finally
      { _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DeviceAuthenticationStateService), nameof(GetAuthenticationModel), registerDeviceModel); }
    }

    /// <inheritdoc cref="IDeviceAuthenticationStateService.ValidateJwt(string)"/>
    public bool ValidateJwt(string jwt)
    {
      // Whitespace counts as missing too and is reported as ArgumentNullException.
      if(string.IsNullOrWhiteSpace(jwt))
      {
        throw new ArgumentNullException(nameof(jwt));
      }

      var jwtValidationResult = _JwtTokenValidateHandler.Validate(jwt);

      // Any result other than NoError counts as invalid, and the details of the result are
      // dropped.
      if(jwtValidationResult.ValidationResult == RENBETIX.Extensions.Authentication.Abstracts.Enums.JWTValidationResultEnum.NoError)
      {
        return true;
      }
      return false;
    }

    #region Private Methods

    private IdmServiceModel[] UpdateDataHubServices(RegisterDeviceModel registerDeviceModel)
    {
      _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DeviceAuthenticationStateService), nameof(UpdateDataHubServices));
      if(registerDeviceModel is null)
      {
        throw new ArgumentNullException(nameof(registerDeviceModel));
      }
      try
      {
        // The resolver is called outside the list lock with whatever principal is currently
        // stored; only the store itself is locked.
        IdmServiceModel[] dataHubServices = _DataHubUrlResolverService.GetDataHubServices(registerDeviceModel, _AuthPrincipalModel);

        lock(_LockDataHubServices)
        {
          // Null and empty results are both stored as an empty array, so a refresh never leaves
          // the field null.
          if(dataHubServices is null || dataHubServices.Length < 1)
          {
            _DataHubServices = Array.Empty<IdmServiceModel>();
            _logger.LORVENIAWarn(nameof(DeviceAuthenticationStateService) + ".UpdateDataHubServices. No DataHubs found.");
          }
          else
          {
            _DataHubServices = dataHubServices;
            _logger.LORVENIAInfo(nameof(DeviceAuthenticationStateService) + ".UpdateDataHubServices '{0}' DataHubs found.", _DataHubServices.Length.ToString());
          }

          // Returns the stored field, i.e. the normalised value, not the raw resolver result.
          return _DataHubServices;
        }
      }
      finally
      { _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DeviceAuthenticationStateService), nameof(UpdateDataHubServices)); }
    }

    private void ResetDataHubServices()
    {
      lock(_LockDataHubServices)
      {
        // Uses an empty array, the same value an empty lookup stores.
        _DataHubServices = Array.Empty<IdmServiceModel>();
      }
    }

    private IdmServiceModel UpdateDataHubWebApp(RegisterDeviceModel registerDeviceModel)
    {
      _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DeviceAuthenticationStateService), nameof(UpdateDataHubWebApp));
      if(registerDeviceModel is null)
      {
        throw new ArgumentNullException(nameof(registerDeviceModel));
      }
      try
      {
        IdmServiceModel dataHubWebApp = _DataHubUrlResolverService.GetDataHubWebApp(registerDeviceModel, _AuthPrincipalModel);

        lock(_LockDataHubWebApp)
        {
          // A result with a blank ConnectionUrl is treated as no web app at all and stored as
          // null.
          if(string.IsNullOrWhiteSpace(dataHubWebApp?.ConnectionUrl))
          {
            _DataHubWebApp = null;
            _logger.LORVENIAWarn(nameof(UpdateDataHubWebApp) + ". No DataHubWebApp found.");
          }
          else
          {
            _DataHubWebApp = dataHubWebApp;
            _logger.LORVENIAInfo(nameof(UpdateDataHubWebApp) + " '{0}' DataHubWebApp found.", dataHubWebApp.ConnectionUrl);
          }

          return _DataHubWebApp;
        }
      }
      finally
      { _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DeviceAuthenticationStateService), nameof(UpdateDataHubWebApp)); }
    }

    private void ResetDataHubWebapp()
    {
      lock(_LockDataHubWebApp)
      {
        _DataHubWebApp = null;
      }
    }

    private AuthPrincipalModel InternalGetTServiceDataHubAuthenticationModel(RegisterDeviceModel registerDeviceModel, bool forceAuthentication)
    {
      // The TService login has no throttle. It reruns whenever there is no token or the call is
      // forced; otherwise the stored principal is reused unchanged.
      if(string.IsNullOrWhiteSpace(_AuthPrincipalModel?.AuthToken) || forceAuthentication)
      {
        InitTServiceDataHubAuthentication(registerDeviceModel);
      }
      return _AuthPrincipalModel;
    }

    private void InitTServiceDataHubAuthentication(RegisterDeviceModel registerDeviceModel)
    {
      _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DeviceAuthenticationStateService), nameof(InitTServiceDataHubAuthentication), registerDeviceModel);
      try
      {
        if(registerDeviceModel is null)
        {
          throw new ArgumentNullException(nameof(registerDeviceModel));
        }
        // Guards direct use; GetAuthenticationModel routes here only for RegisteredForTService.
        if(registerDeviceModel.RegisterDeviceState != EnumRegisterDeviceState.RegisteredForTService)
        {
          throw new InvalidOperationException($"DeviceAuthenticationStateService.InitTServiceDataHubAuthentication. Device is not registered for TService-DataHub.");
        }
        _logger.LORVENIADebug("InitTServiceDataHubAuthentication ServiceUrl '{0}' ...", registerDeviceModel.ServiceUrl);

        // The principal is built locally, not from a server response. The connection check below
        // is what proves the secret works.
        AuthPrincipalModel authPrincipalModel = CreateAuthPrincipalModelForTServiceDataHub(registerDeviceModel);

        if(authPrincipalModel is null)
        {
          throw new UnauthorizedAccessException(nameof(authPrincipalModel) + " null");
        }
        if(CheckTServiceDataHubConnection(registerDeviceModel, authPrincipalModel) is false)
        {
          throw new BusinessLayerException(nameof(InitTServiceDataHubAuthentication) + ". Authentication failed. CheckDirectDataHubConnection failed");
        }

        // The old state is dropped only after the new principal has passed the check, so a failed
        // attempt leaves the previous login in place.
        DeleteAuthenticationModelInternal();

        _AuthPrincipalModel = authPrincipalModel;
        _logger.LORVENIAInfo("Device authenticated successfully");

        // The lists are fetched after the new principal is stored, so the resolver receives it.
        UpdateDataHubServices(registerDeviceModel);
        UpdateDataHubWebApp(registerDeviceModel);
      }
      finally
      {
        // Stamped even when login fails. This path does not read the value, but it is the same
        // field the identity-management throttle compares against.
        _LastAuthenticate = DateTimeOffset.Now;
        _logger.LORVENIADebug(nameof(InitTServiceDataHubAuthentication) + " _LastAuthenticate '{0}", _LastAuthenticate.ToString());

        _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DeviceAuthenticationStateService), nameof(InitTServiceDataHubAuthentication), registerDeviceModel);
      }
    }

    private AuthPrincipalModel CreateAuthPrincipalModelForTServiceDataHub(RegisterDeviceModel registerDeviceModel)
    {
      _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DeviceAuthenticationStateService), nameof(CreateAuthPrincipalModelForTServiceDataHub));
      if(registerDeviceModel is null)
      {
        throw new ArgumentNullException(nameof(registerDeviceModel));
      }
      try
      {
        DeviceIdentityModel deviceIdentityModel = _DeviceIdentityService.GetDeviceIdentity();

        // A device without a serial number cannot log in. The resulting ArgumentNullException is
        // only logged by GetAuthenticationModel and is not treated as unauthorized.
        if(string.IsNullOrWhiteSpace(deviceIdentityModel?.SerialNumber))
        {
          throw new ArgumentNullException(nameof(DeviceIdentityModel) + "." + nameof(DeviceIdentityModel.SerialNumber));
        }

        _logger.LORVENIADebug(nameof(CreateAuthPrincipalModelForTServiceDataHub) + @" RegisterDeviceState '{0}' SerialNumber '{1}' MandantToken '{2}'",
          registerDeviceModel.RegisterDeviceState.ToString(), deviceIdentityModel.SerialNumber, registerDeviceModel.MandantToken);

        // The device secret is passed as the token with JWS format off, unlike the JWT path, which
        // passes the raw JWT with the flag on.
        bool jwtInJwsFormat = false;
        return new AuthPrincipalModel(registerDeviceModel.DeviceAuthSecret, jwtInJwsFormat, deviceIdentityModel.SerialNumber, registerDeviceModel.MandantToken,
          registerDeviceModel.MandantName);

      }
      finally
      { _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DeviceAuthenticationStateService), nameof(CreateAuthPrincipalModelForTServiceDataHub)); }
    }

    private bool CheckTServiceDataHubConnection(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel)
    {
      _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DeviceAuthenticationStateService), nameof(CheckTServiceDataHubConnection));
      if(registerDeviceModel is null)
      {
        throw new ArgumentNullException(nameof(registerDeviceModel));
      }
      if(authPrincipalModel is null)
      {
        throw new ArgumentNullException(nameof(authPrincipalModel));
      }
      try
      {
        try
        {
          // Passes no principal, because none is stored for this login yet. Only the first entry
          // returned is tested.
          IdmServiceModel[] dataHubServices = _DataHubUrlResolverService.GetDataHubServices(registerDeviceModel, null);
          IdmServiceModel dataHubService = dataHubServices?.FirstOrDefault();

          if(string.IsNullOrWhiteSpace(dataHubService?.ConnectionUrl))
          {
            _logger.LORVENIAWarn("CheckDirectDataHubConnection Authentication failed. dataHubService null");
            return false;
          }

          // Do a ClientCall
          var userName = "LORVENIACheckConn";
          // The same timestamp and identity go to both the V2 call and the legacy fallback.
          var utcNow = DateTime.UtcNow;
          string currentUser = authPrincipalModel.Identity.Name;

          try
          {
            ITServiceDataHubV2ClientService dataHubV2Client = _ClientFactoryService.CreateDataHubV2TServiceClient(dataHubService.ConnectionUrl, authPrincipalModel, registerDeviceModel.IsActiveDisabledSslCertificateValidation);

            // A null V2 client fails the check at once, without trying the legacy client.
            if(dataHubV2Client is null)
            {
              _logger.LORVENIAWarn("CheckDirectDataHubConnection Authentication failed. dataHubV2Client null");
              return false;
            }
            // The response is ignored; success means only that no exception was thrown.
            dataHubV2Client.GetMessages(currentUser, userName, utcNow, authPrincipalModel.MandantToken, true);
          }
          catch(Exception ex)
          {
            // Datahubserver ist nicht aktuell
            if(ex.GetType() == typeof(DataHub.Service.NSwag.ApiException) && ((DataHub.Service.NSwag.ApiException)ex).StatusCode == (int)System.Net.HttpStatusCode.NotFound)
            {
              // An exception of exactly type ApiException with status 404 is read as an outdated
              // DataHub server and only warned; subclasses and other errors are logged as errors.
              // Both cases then fall back to the legacy GetAllMessages call.
              _logger.Warn($"{ModelTextBaseService._Warn_Message_DataHub_UpdateRequired} Url '{dataHubService.ConnectionUrl}' " +
                $"HttpStatusCode='{(int)System.Net.HttpStatusCode.NotFound}' DataHubV2Client.GetMessages");
            }
            else
            {
              _logger.LORVENIAError("CheckDirectDataHubConnection", ex);
            }
            // try old Request
            ITServiceDataHubClientService dataHubClient = _ClientFactoryService.CreateDataHubTServiceClient(dataHubService.ConnectionUrl, authPrincipalModel, registerDeviceModel.IsActiveDisabledSslCertificateValidation);
            // Client erzeugen und das GetAllMessages auf DirectConn ausführen
            dataHubClient.GetAllMessages(currentUser, userName, authPrincipalModel.MandantToken, utcNow, true);
          }

          // Reached when either the V2 call or the legacy fallback returned without an exception.
          _logger.LORVENIADebug("CheckDirectDataHubConnection Authentication ok. dataHubService '{0}'", dataHubService.ConnectionUrl);

          return true;
        }
        catch(Exception ex)
        {
          // Any exception from the fallback, including a null legacy client, ends up here and
          // makes the check return false.
          _logger.LORVENIAFatal(nameof(CheckTServiceDataHubConnection), ex);
        }
        return false;
      }
      finally
      { _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DeviceAuthenticationStateService), nameof(CheckTServiceDataHubConnection)); }
    }

    private AuthPrincipalModel InternalGetIdmAuthenticationModel(RegisterDeviceModel registerDeviceModel, bool forceAuthentication)
    {
      // Throttle: with no token and no forced call, a login is attempted only if the last attempt
      // is at least two hours old. Example: last attempt at 10:00, now 11:30. Now minus 2 h is
      // 09:30, and 10:00 is later, so null is returned and 12:00 is logged as the next try.
      if(string.IsNullOrWhiteSpace(_AuthPrincipalModel?.AuthToken) && forceAuthentication is false)
      {
        if(_LastAuthenticate.CompareTo(DateTimeOffset.Now.AddHours(_AuthenticateMATHours * -1)) > 0)
        {
          _logger.LORVENIAWarn("Not authenticated. Naechster Authentifizierungsversuch '{0}'", _LastAuthenticate.AddHours(_AuthenticateMATHours).ToString());
          return null;
        }
      }

      var lastDeviceJwt = _AuthPrincipalModel?.AuthToken;
      // True for a first login or a forced one. It decides both whether the DataHub lists are
      // refreshed and whether the attempt is stamped for the throttle.
      bool dataHubChanged = (string.IsNullOrWhiteSpace(lastDeviceJwt) || forceAuthentication);
      try
      {
        IIdmAuthClientService authClientService = InitIdmAuthClientServiceIfRequired();

        // The previous JWT and the force flag are passed on to the handler. Whether the token
        // actually changed is checked below.
        var deviceJwt = _IdmAuthenticationTokenGetHandler.Get(registerDeviceModel, authClientService, lastDeviceJwt, forceAuthentication);

        AuthPrincipalModel authPrincipalModel = CreateAuthPrincipalModelFromValidatedJwt(deviceJwt);
        if(authPrincipalModel is null)
        {
          throw new UnauthorizedAccessException(nameof(authPrincipalModel) + " null");
        }

        // The principal and client are stored only after a usable principal was built, so on
        // failure the previous principal and client stay as they were.
        _AuthPrincipalModel = authPrincipalModel;
        _AuthClientService = authClientService;

        // Uses an ordinal comparison, so any renewed token, even for the same device, refreshes
        // the DataHub lists.
        bool deviceJwtChanged = (string.Equals(lastDeviceJwt, deviceJwt, StringComparison.Ordinal) is false);
        if(dataHubChanged || deviceJwtChanged)
        {
          UpdateDataHubServices(registerDeviceModel);
          UpdateDataHubWebApp(registerDeviceModel);
        }
      }
      finally
      {
        // Only first or forced attempts move the throttle clock, and they move it on failure too.
        // A failed first login therefore blocks retries for two hours unless a call is forced.
        if(dataHubChanged)
        {
          _LastAuthenticate = DateTimeOffset.Now;
          _logger.LORVENIADebug(nameof(InternalGetIdmAuthenticationModel) + " _LastAuthenticate '{0}", _LastAuthenticate.ToString());
        }
      }
      return _AuthPrincipalModel;
    }

    /// <summary>
    /// Reuses the cached client. A newly created client is not cached here;
    /// InternalGetIdmAuthenticationModel stores it after success. A null from the factory is
    /// reported as ArgumentNullException.
    /// </summary>
    private IIdmAuthClientService InitIdmAuthClientServiceIfRequired()
    {
      IIdmAuthClientService authClientService = _AuthClientService;

      if(authClientService is not null)
      {
        return authClientService;
      }
      authClientService = _ClientFactoryService.CreateIdmAuthenticationClient();
      if(authClientService is null)
      {
        throw new ArgumentNullException(nameof(authClientService));
      }
      return authClientService;
    }

    private AuthPrincipalModel CreateAuthPrincipalModelFromValidatedJwt(string jwtToken)
    {
      _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DeviceAuthenticationStateService), nameof(CreateAuthPrincipalModelFromValidatedJwt));
      if(string.IsNullOrWhiteSpace(jwtToken))
      {
        throw new ArgumentNullException(nameof(jwtToken));
      }
      try
      {
        var handler = new JwtSecurityTokenHandler();
        // ReadJwtToken parses the compact string into a token object and throws on a malformed
        // string, which GetAuthenticationModel only logs. The principal keeps the raw string as
        // its token.
        JwtSecurityToken jwtToken2 = handler.ReadJwtToken(jwtToken);

        var authenticationModel = jwtToken2.GetAuthenticationModel();
        // The AuthToken claim must be present. Its absence counts as unauthorized, which clears
        // the state in GetAuthenticationModel.
        if(string.IsNullOrWhiteSpace(authenticationModel?.AuthToken))
        {
          throw new UnauthorizedAccessException(nameof(CreateAuthPrincipalModelFromValidatedJwt) + ": JWT-Authentication failed. jwtClaimAuthToken null or empty");
        }

        bool jwtInJwsFormat = true;
        var authPrincipalModel = new AuthPrincipalModel(jwtToken, jwtInJwsFormat, authenticationModel.UserName, authenticationModel.MandantToken, authenticationModel.MandantKurzname);

        _logger.LORVENIATraceFormat(nameof(CreateAuthPrincipalModelFromValidatedJwt) + " AuthPrincipalModel for UserName '{0}' created. MandantToken '{1}' JWT-Expire: '{2}'",
          authenticationModel.UserName, authenticationModel.MandantToken, jwtToken2.ValidTo);

        return authPrincipalModel;
      }
      finally
      { _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DeviceAuthenticationStateService), nameof(CreateAuthPrincipalModelFromValidatedJwt)); }
    }

    /// <summary>
    /// Combines the current principal with the cached lists, refetching any list that is empty or
    /// null.
    /// </summary>
    private DeviceAuthenticationModel CreateDeviceAuthenticationModel(RegisterDeviceModel registerDeviceModel)
    {
      return new DeviceAuthenticationModel
      {
        AuthPrincipalModel = _AuthPrincipalModel,
        DataHubServices = GetDataHubServices(registerDeviceModel),
        DataHubWebApp = GetDataHubWebApp(registerDeviceModel),
      };
    }
    #endregion Private Methods
  }
}
