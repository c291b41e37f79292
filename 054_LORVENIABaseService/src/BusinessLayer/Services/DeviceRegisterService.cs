/*
 * Manages the device's single local registration row and the matching entries in IDM, ZKM and ZWM.
 * Callers build a model, for example with CreateRegisterDeviceModelForIdm, and pass it to
 * Register, which picks RegisterTService or RegisterIdm by its state. Both of those replace the
 * stored row with Delete followed by Add. Each change to the row is followed by Init, which
 * reloads the static cached model, picks the DataHub notification service for the new state and
 * flags a device restart. Unregister and RollbackRegistration remove remote tokens first and then
 * always delete the row and log out.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using DataHub.Service.NSwag;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Base.Service.DBContext.Configuration;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Helpers;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZutrittskontrolleManagement;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TService;
using IdentityManagement.Service.NSwag;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity;
using ZW.Service.NSwag;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class DeviceRegisterService : IDeviceRegisterService
    {
        #region Feilds, public and private and static

        /// <summary>
        /// The logger is static, so all instances share it; it is taken from the entry assembly's
        /// repository under the service logger name.
        /// </summary>
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Static lock shared by every instance of this class; each read or write of
        /// TAB_REGISTERDEVICE here runs inside it, so those database operations never overlap
        /// across instances. The DB context itself is created before the lock is taken.
        /// </summary>
        private readonly static object _LockDB = new object();

        private readonly IMapper _Mapper;
        private readonly IDeviceIdentityService _DeviceIdentityService;
        private readonly IClientFactoryService _IdmClientFactoryService;
        private readonly IZutrittskontrolleManagementClientFactoryService _ZkClientFactoryService;
        private readonly IZWClientFactoryService _ZwClientFactoryService;
        private readonly IDevicecontrollerConfigurationDBContextFactory _ConfigDBContextFactory;
        private readonly IRestartRequiredService _RestartRequiredService;
        private readonly IEinstellungService _EinstellungService;
        /// <summary>
        /// Not injected and not readonly: Init assigns it from the Unity container according to the
        /// registration state, and Deinit clears it. It is null until Init runs, so the unregister
        /// paths check for null before stopping connections.
        /// </summary>
        private IDataHubNotificationService _DataHubNotificationService;
        private readonly ISystemService _SystemService;
        private readonly IDeviceAuthenticationStateService _DeviceAuthenticationStateService;
        private readonly IZkmTuercontrollerGetHandler _ZkmTuercontrollerGetHandler;
        private readonly IZkmTuercontrollerExternaltokenAddHandler _ZkmTuercontrollerExternaltokenAddHandler;
        private readonly IZkmTuercontrollerExternaltokenDeleteHandler _ZkmTuercontrollerExternaltokenDeleteHandler;

        // do not initialize _RegisterDeviceModel eagerly, 

        /// <summary>The prefix <see cref="CustomServiceUrlPrefix"/> is used to identify a custom service URL. A custom URL can be identified by starting with this prefix.</summary>
        public static string CustomServiceUrlPrefix = "#";

        /// <summary>
        /// Cached copy of the stored registration, shared by all instances because it is static.
        /// Init replaces it with the row read from the database or with a fresh empty model, Deinit
        /// sets it to null, and GetRegisterDeviceModel reloads it lazily while it is null.
        /// </summary>
        private static RegisterDeviceModel _RegisterDeviceModel = null;
        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// Every dependency is required and checked for null. The constructor does no I/O and does
        /// not call Init, so the cached registration is loaded on first use.
        /// </summary>
        public DeviceRegisterService(IMapper mapper,
                                     IDeviceIdentityService deviceIdentityService,
                                     IClientFactoryService idmClientFactoryService,
                                     IDevicecontrollerConfigurationDBContextFactory configDbContextFactory,
                                     IRestartRequiredService restartRequiredService,
                                     IZutrittskontrolleManagementClientFactoryService zkmClientFactoryService,
                                     IZWClientFactoryService zWClientFactoryService,
                                     IEinstellungService einstellungService,
                                     ISystemService systemService,
                                     IDeviceAuthenticationStateService deviceAuthenticationStateService,
                                     IZkmTuercontrollerGetHandler zkmTuercontrollerGetHandler,
                                     IZkmTuercontrollerExternaltokenAddHandler zkmTuercontrollerExternaltokenAddHandler,
                                     IZkmTuercontrollerExternaltokenDeleteHandler zkmTuercontrollerExternaltokenDeleteHandler)
        {
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
            _IdmClientFactoryService = idmClientFactoryService ?? throw new ArgumentNullException(nameof(idmClientFactoryService));
            _ConfigDBContextFactory = configDbContextFactory ?? throw new ArgumentNullException(nameof(configDbContextFactory));
            _RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
            _ZkClientFactoryService = zkmClientFactoryService ?? throw new ArgumentNullException(nameof(zkmClientFactoryService));
            _ZwClientFactoryService = zWClientFactoryService ?? throw new ArgumentNullException(nameof(zWClientFactoryService));
            _EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));
            _SystemService = systemService ?? throw new ArgumentNullException(nameof(systemService));
            _DeviceAuthenticationStateService = deviceAuthenticationStateService ?? throw new ArgumentNullException(nameof(deviceAuthenticationStateService));
            _ZkmTuercontrollerGetHandler = zkmTuercontrollerGetHandler ?? throw new ArgumentNullException(nameof(zkmTuercontrollerGetHandler));
            _ZkmTuercontrollerExternaltokenAddHandler = zkmTuercontrollerExternaltokenAddHandler ?? throw new ArgumentNullException(nameof(zkmTuercontrollerExternaltokenAddHandler));
            _ZkmTuercontrollerExternaltokenDeleteHandler = zkmTuercontrollerExternaltokenDeleteHandler ?? throw new ArgumentNullException(nameof(zkmTuercontrollerExternaltokenDeleteHandler));
        }

        #endregion

        #region methods

        #region registration IDM

        /// <summary>
        /// Erstellt ein Modell für die Registrierung am IDM-Dienst.
        /// </summary>
        /// <param name="idmServiceUrl">Die URL des IDM-Dienstes.</param>
        /// <param name="authPrincipalModel"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public RegisterDeviceModel CreateRegisterDeviceModelForIdm(string idmServiceUrl, AuthPrincipalModel authPrincipalModel)
        {
            // The order of checks decides which error callers see: a blank URL or a missing
            // principal throws ArgumentNullException, while a principal without a mandant token
            // throws a BusinessLayerException with a user-facing text.
            if (string.IsNullOrWhiteSpace(idmServiceUrl))
            {
                throw new ArgumentNullException(nameof(idmServiceUrl));
            }

            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            if (string.IsNullOrWhiteSpace(authPrincipalModel.MandantToken))
            {
                _logger.LORVENIAError($"CreateRegisterDeviceModel MandanToken an {nameof(AuthPrincipalModel)} null.");
                throw new BusinessLayerException(ModelTextBaseService.DeviceRegisterService_ErrMsg_MandantTokenNotFound);
            }

            DeviceIdentityModel deviceIdentityModel = _DeviceIdentityService.GetDeviceIdentity();

            if (deviceIdentityModel == null)
            {
                throw new ArgumentNullException(nameof(deviceIdentityModel));
            }

            // The IDM client is created with the caller's principal, so the MAT lookup below runs
            // with the caller's rights on the given service.
            IIdmIdentityManagementClientService idmClientService = _IdmClientFactoryService.CreateIdentityManagementClientService(idmServiceUrl, authPrincipalModel);

            if (idmClientService == null)
            {
                throw new ArgumentNullException(nameof(idmClientService));
            }

            // Looks up the MAT keyed by this device's identity token. A null result means the
            // device is not yet known to this IDM, and registration may proceed.
            var deviceViewIdentity = idmClientService.GetMATByToken(deviceIdentityModel.IdentityToken);

            // Mandant tokens are compared case-insensitively. A device already bound to another
            // mandant is rejected, and the message carries that other mandant's token. A match
            // with the caller's own mandant passes, so registering again with the same mandant is
            // allowed.
            if (deviceViewIdentity != null && !authPrincipalModel.MandantToken.Equals(deviceViewIdentity.MandantToken, StringComparison.InvariantCultureIgnoreCase))
            {
                _logger.LORVENIAError($"CreateRegisterDeviceModel Device ist bereits anderem Mandant zugeordnet.");
                throw new BusinessLayerException(string.Format(ModelTextBaseService.DeviceRegisterService_ErrMsg_DeviceAlreadyRegisteredInOtherMandant, deviceViewIdentity.MandantToken));
            }

            // The model is only built here, not stored; state TLS makes Register route it to
            // RegisterIdm. ZWM and ZKM tokens are left unset here, and RegisterIdm reads them from
            // whatever model it receives.
            RegisterDeviceModel result = new RegisterDeviceModel()
            {
                ServiceUrl = idmServiceUrl,
                MandantToken = authPrincipalModel.MandantToken,
                MandantName = authPrincipalModel.MandantName,
                IsActiveSendDataHubEvent = true,
                IsActiveGetDataFromManagement = true,
                RegisterDeviceState = EnumRegisterDeviceState.TLS,
            };

            return result;
        }

        /// <summary>
        /// Registriert das Gerät an dem angebenenen Dienst.
        /// </summary>
        /// <param name="editRegisterDeviceModel"></param>
        /// <param name="authPrincipalModel"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public RegisterDeviceModel Register(RegisterDeviceModel editRegisterDeviceModel, AuthPrincipalModel authPrincipalModel)
        {
            if (editRegisterDeviceModel == null)
            {
                throw new ArgumentNullException(nameof(editRegisterDeviceModel));
            }

            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            RegisterDeviceModel registerDeviceModel = null;

            // Dispatch by state: TService goes to RegisterTService and TLS goes to RegisterIdm.
            // Any other state leaves registerDeviceModel null, which is logged and returned as
            // null without touching the stored row.
            if (editRegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.TService)
            {
                registerDeviceModel = RegisterTService(editRegisterDeviceModel, authPrincipalModel);
            }

            if (editRegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.TLS)
            {
                registerDeviceModel = RegisterIdm(editRegisterDeviceModel, authPrincipalModel);
            }

            if (registerDeviceModel == null)
            {
                _logger.LORVENIADebug($"RegisterDeviceService.{nameof(Register)} Can't register Device");
                return null;
            }

            // Reached only when a helper returned a model; both helpers throw rather than return
            // null when registration fails. The call clears the device authentication state.
            _DeviceAuthenticationStateService.Logout();

            return registerDeviceModel;
        }

        private RegisterDeviceModel RegisterTService(RegisterDeviceModel editRegisterDeviceModel, AuthPrincipalModel authPrincipalModel)
        {
            if (editRegisterDeviceModel == null)
            {
                throw new ArgumentNullException(nameof(editRegisterDeviceModel));
            }

            if (string.IsNullOrWhiteSpace(authPrincipalModel?.AuthToken))
            {
                throw new ArgumentNullException(nameof(authPrincipalModel.AuthToken));
            }

            // The caller's auth token becomes the stored device secret. Fixed mandant values are
            // filled in because Add rejects a blank MandantToken or MandantName. ServiceUrl is not
            // set here, so it must already be in the incoming model or Add throws.
            editRegisterDeviceModel.DeviceAuthSecret = authPrincipalModel.AuthToken;
            editRegisterDeviceModel.MandantToken = "DefaultMandantToken";
            editRegisterDeviceModel.MandantName = "DefaultMandantName";

            // Delete removes any existing row first, because Add inserts without checking and
            // GetFromDB reads only the first row. Both calls run Init and flag a restart, so the
            // cache and the notification service switch to the TService variant.
            Delete();

            var result = Add(editRegisterDeviceModel);

            if (result == null)
            {
                throw new BusinessLayerException(ModelTextBaseService.DeviceRegisterService_ErrMsg_SaveDeviceRegistrationFailed);
            }

            _logger.LORVENIAInfo("Register Device registered successfully for Mandant '{0}' at '{1}' .", editRegisterDeviceModel.MandantToken, editRegisterDeviceModel.ServiceUrl);
            return result;
        }

        /// <summary>
        /// Löscht das MAT / ExternalToken am ZWM auf der aktuell registrierten ZT-Lizenz.
        /// </summary>
        private void DeleteExternalTokenFromZkmInternal(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel)
        {
            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            // Errors from the handler are logged as fatal and swallowed, so UnregisterFromIdm
            // continues with the ZWM and IDM steps even when ZKM fails.
            try
            {
                _ZkmTuercontrollerExternaltokenDeleteHandler.Delete(registerDeviceModel, authPrincipalModel);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(DeleteExternalTokenFromZkmInternal), ex);
            }

            return;
        }

        [Obsolete("Abwärtskompatibilität. Use AddExternalTokenToZwm")]
        private string AddMATToZwm(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel, string mandantAccessToken, string externalToken)
        {
            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            try
            {
                // For the fixed literal token the service is not called and an empty string is
                // returned. Otherwise the ZWM client adds the MAT plus the external token for the
                // device, and any exception is logged and turns into a null return.
                if ("ZT@pelnetor.TService".Equals(registerDeviceModel.ZwmZeiterfassungsgeraetToken))
                {
                    return string.Empty;
                }

                return _ZwClientFactoryService.CreateZeitwirtschaftManagementClient(registerDeviceModel.ServiceUrl, authPrincipalModel).
                    AddMATForZeiterfassungsgeraet(registerDeviceModel.ZwmZeiterfassungsgeraetToken, mandantAccessToken, externalToken);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(AddMATToZwm), ex);
            }

            return null;
        }

        private string AddExternalTokenToZwm(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel, string externalToken)
        {
            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            try
            {
                if ("ZT@pelnetor.TService".Equals(registerDeviceModel.ZwmZeiterfassungsgeraetToken))
                {
                    return string.Empty;
                }

                // The device type from the local identity is sent together with the external
                // token. No mandant access token is passed, unlike in AddMATToZwm.
                DeviceIdentityModel deviceIdentityModel = _DeviceIdentityService.GetDeviceIdentity();

                return _ZwClientFactoryService.CreateZeitwirtschaftManagementClient(registerDeviceModel.ServiceUrl, authPrincipalModel).
                    AddExternalTokenForZeiterfassungsgeraet(registerDeviceModel.ZwmZeiterfassungsgeraetToken, externalToken, deviceIdentityModel.DeviceType);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(AddExternalTokenToZwm), ex);
            }

            return null;
        }

        private void DeleteExternalTokenFromZwm(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel)
        {
            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            try
            {
                // Skips the remote call for the fixed literal token, and for a blank token after
                // logging a warning. Service errors are logged and swallowed, so callers go on
                // with the next removal step.
                if ("ZT@pelnetor.TService".Equals(registerDeviceModel.ZwmZeiterfassungsgeraetToken))
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(registerDeviceModel.ZwmZeiterfassungsgeraetToken))
                {
                    _logger.LORVENIAWarn("ZwmZeiterfassungsgeraetToken null or empty. can not DeleteExternalTokenFromZwm");
                    return;
                }

                _ZwClientFactoryService.CreateZeitwirtschaftManagementClient(registerDeviceModel.ServiceUrl, authPrincipalModel).
                    DeletedExternalTokenForZeiterfassungsgeraet(registerDeviceModel.ZwmZeiterfassungsgeraetToken);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(DeleteExternalTokenFromZwm), ex);
            }
        }

        /// <summary>
        /// Ermittelt, ob das Berechtigungsmanagement aktiviert ist.
        /// </summary>
        /// <returns>Wenn das GALSALIX aktiviert ist, wird true zurückgegeben. Wenn es deaktiviert ist, wird false zurückgegeben.</returns>
        public bool IsGALSALIXActive()
        {
            // A missing setting counts as disabled. When the setting is enabled, the result is
            // true only if the cached registration is in TLS state. GetRegisterDeviceModel may run
            // Init here, which falls back to an empty model when no row exists.
            var isEnabled = _EinstellungService.GetByName("BerechtigungsManagementActive")?.IsEnabled ?? false;
            if (isEnabled)
            {
                var registerDeviceModel = GetRegisterDeviceModel();
                if (registerDeviceModel == null)
                {
                    return false;
                }

                return registerDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.TLS;
            }

            return false;
        }

        /// <summary>
        /// Ermittelt das Zeiterfassungsgerät im ZWM-Dienst.
        /// </summary>
        /// <param name="registerDeviceModel"></param>
        /// <param name="authPrincipalModel"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        private ZwZeiterfassungsgeraetModel GetZeiterfassungsgeraetFromZwm(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel)
        {
            if (registerDeviceModel == null)
            {
                throw new ArgumentNullException(nameof(registerDeviceModel));
            }

            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            // The fixed literal token yields null without a call, so RegisterIdm sees neither a
            // RefTokenMAT nor a name from ZWM.
            if ("ZT@pelnetor.TService".Equals(registerDeviceModel.ZwmZeiterfassungsgeraetToken))
            {
                return null;
            }

            // The client is created outside the try, so a failure to create it propagates to the
            // caller.
            var zwmClient = _ZwClientFactoryService.CreateZeitwirtschaftManagementClient(registerDeviceModel.ServiceUrl, authPrincipalModel);

            ZwZeiterfassungsgeraetModel zeiterfassungsgeraetModel;
            try
            {
                zeiterfassungsgeraetModel = zwmClient.GetZeiterfassungsgeraet(registerDeviceModel.ZwmZeiterfassungsgeraetToken);
            }
            catch (Exception ex)
            {
                // If the single-device lookup throws, the code falls back to listing all devices
                // and matching the token with an ordinal, case-sensitive comparison. A null list
                // or no match gives null. An exception from this fallback is not caught.
                _logger.Warn("RegisterDevice.GetZeiterfassungsgeraetFromZwm Please update ZWM.Service", ex);
                // Prüfung der RefTokenMat erfolgt nachgelagert nochmals !!!
                zeiterfassungsgeraetModel = zwmClient.GetAllZeiterfassungsgeraet()?.Where(g => g.ZeiterfassungsgeraetToken.Equals(registerDeviceModel.ZwmZeiterfassungsgeraetToken)).FirstOrDefault();
            }
            // A device that is not found is logged and reported as null rather than thrown, so
            // RegisterIdm can still register through ZKM or the legacy path.
            if (zeiterfassungsgeraetModel == null)
            {
                _logger.LORVENIAError($"GetZeiterfassungsgeraetFromZwm ZWM-ZeiterfassungsgeraetToken not found '{registerDeviceModel.ZwmZeiterfassungsgeraetToken}'");
                return null;
            }

            return zeiterfassungsgeraetModel;
        }

        /// <summary>
        /// Löscht das MAT / ExternalToken am Idm-dienst auf der aktuell registrierten Lizenz.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="BusinessLayerException"></exception>
        private void UnregisterFromIdm(RegisterDeviceModel registerDeviceModel)
        {
            if (registerDeviceModel == null)
            {
                throw new ArgumentNullException(nameof(registerDeviceModel));
            }

            _logger.LORVENIADebug($"{nameof(DeviceRegisterService)}.{nameof(UnregisterFromIdm)} RegisterDeviceState '{registerDeviceModel.RegisterDeviceState}' Url '{registerDeviceModel.ServiceUrl}' ...");

            // The identity is needed by the IDM removal helpers. A missing identity throws before
            // any remote call, so nothing is partly removed.
            DeviceIdentityModel deviceIdentityModel = _DeviceIdentityService.GetDeviceIdentity();

            if (deviceIdentityModel == null)
            {
                throw new NullReferenceException(nameof(deviceIdentityModel));
            }

            // The stored registration itself is used to authenticate, with forceLogin set. Without
            // a principal nothing remote is removed and a BusinessLayerException is thrown;
            // InternalUnregister and RollbackRegistration still delete the local row in their
            // finally blocks.
            bool forceLogin = true;
            DeviceAuthenticationModel deviceAuthenticationModel = _DeviceAuthenticationStateService.GetAuthenticationModel(registerDeviceModel, forceLogin);
            if (deviceAuthenticationModel?.AuthPrincipalModel == null)
            {
                throw new BusinessLayerException(ModelTextBaseService.DeviceRegisterService_ErrMsg_UnregisterAuthenticationFailed);
            }

            // A blank IdmMATToken marks a legacy registration: RegisterIdm stores an empty
            // IdmMATToken when no RefTokenMAT was found and the MAT was created under the device
            // identity token. This flag selects the MAT-deleting helpers instead of the
            // external-token ones for every service.
            bool isRegistrationWithMAT = string.IsNullOrWhiteSpace(registerDeviceModel.IdmMATToken);

            // Removal order is ZKM, then ZWM, then IDM, and each step is skipped when the device
            // lacks that feature. The ZKM and ZWM helpers log and swallow service errors, so the
            // IDM step still runs.
            if (_DeviceIdentityService.IsTCAvailable())
            {
                if (isRegistrationWithMAT)
                {
                    DeleteMATFromZkm(registerDeviceModel, deviceAuthenticationModel.AuthPrincipalModel);
                }
                else
                {
                    DeleteExternalTokenFromZkmInternal(registerDeviceModel, deviceAuthenticationModel.AuthPrincipalModel);
                }
            }

            if (_DeviceIdentityService.IsZTAvailable())
            {
                if (isRegistrationWithMAT)
                {
                    DeleteMATFromZwm(registerDeviceModel, deviceAuthenticationModel.AuthPrincipalModel);
                }
                else
                {
                    DeleteExternalTokenFromZwm(registerDeviceModel, deviceAuthenticationModel.AuthPrincipalModel);
                }
            }

            // For legacy registrations the whole MAT is deleted in IDM; otherwise only this
            // device's external token is removed from the MAT.
            if (isRegistrationWithMAT)
            {
                DeleteMATFromIdm(registerDeviceModel, deviceIdentityModel, deviceAuthenticationModel.AuthPrincipalModel);
            }
            else
            {
                DeleteIdmExternalTokenFromMAT(registerDeviceModel, deviceIdentityModel, deviceAuthenticationModel.AuthPrincipalModel);
            }
        }

        #endregion

        #region DataHub

        /// <summary>
        /// Probes a DataHub with a direct secret by requesting messages in check mode. It returns
        /// true when either the V2 or the V1 interface answers and throws otherwise, so it never
        /// returns false.
        /// </summary>
        public bool CheckDataHubConnection(string datahubServiceUrl, string directDatahubSecret, bool isLocalDataHub, bool isDisabledSslCertificateValidation)
        {
            if (string.IsNullOrWhiteSpace(datahubServiceUrl))
            {
                throw new ArgumentNullException(nameof(datahubServiceUrl));
            }

            if (string.IsNullOrWhiteSpace(directDatahubSecret))
            {
                throw new ArgumentNullException(nameof(directDatahubSecret));
            }

            // The identity, message type and mandant values sent are fixed text, not the device's
            // own; isCheckMode is set for both calls.
            string deviceIdentityToken = $"DefaultIdentityToken";
            string messageType = "DefaultMessageType";
            string mandantToken = "DefaultMandantToken";
            bool isCheckMode = true;

            try
            {
                var isTokenXAuthAvailable = false;
                // The principal carries the direct secret, with token exchange marked unavailable,
                // and the fixed mandant token. It is built once and reused for the V1 fallback.
                AuthPrincipalModel authPrincipalModel = new AuthPrincipalModel(directDatahubSecret,
                                                                               isTokenXAuthAvailable,
                                                                               null,
                                                                               mandantToken);
                try
                {
                    _IdmClientFactoryService.CreateDataHubV2TServiceClient(datahubServiceUrl, authPrincipalModel, isDisabledSslCertificateValidation)
                        .GetMessages(deviceIdentityToken, messageType, null, mandantToken, isCheckMode);
                    return true;
                }
                catch (Exception ex)
                {
                    // The type check is exact, so only a DataHub ApiException itself, not a
                    // subclass, with status 404 is logged as a warning. Every other failure is
                    // logged as an error, and in both cases the V1 client is tried next.
                    if (ex.GetType() == typeof(global::DataHub.Service.NSwag.ApiException) && ((global::DataHub.Service.NSwag.ApiException)ex).StatusCode == 404)
                    {
                        // Hinweis:  Ab Release 9.16 wird in Sonderfällen das V2-Interface genutzt, in vorherigen Releases aber nur das V1-Interface implementiert. Deshalb Abwärtskompatibilität mit V1-fallback
                        _logger.Warn($"{ModelTextBaseService._Warn_Message_DataHub_UpdateRequired} Url '{datahubServiceUrl}' HttpStatusCode='{404}' DataHubV2Client.GetMessages");
                    }
                    else
                    {
                        _logger.LORVENIAError(nameof(CheckDataHubConnection), ex);
                    }

                    // If the V1 call also throws, the exception leaves the inner catch and is
                    // handled by the outer one.
                    _IdmClientFactoryService.CreateDataHubTServiceClient(datahubServiceUrl, authPrincipalModel, isDisabledSslCertificateValidation)
                      .GetAllMessages(deviceIdentityToken, messageType, mandantToken, null, isCheckMode);
                    return true;
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError(nameof(CheckDataHubConnection), ex);
                // The reason is shortened before it goes into the user message. A length of 150 or
                // more is cut by Remove(149), so a 200-character message keeps its first 149
                // characters and a 149-character message stays whole.
                int maximumCharactersToDisplay = 150;
                string reason = ex.Message;
                if (reason?.Length >= maximumCharactersToDisplay)
                {
                    reason = reason.Remove(maximumCharactersToDisplay - 1);
                }

                // A plain Exception wraps the text. The original exception is only logged above
                // and is not attached as an inner exception.
                throw new Exception(string.Format(ModelTextBaseService.RegisterDeviceService_DataHubNichtErreichbar, reason));
            }
        }

        #endregion

        /// <summary>
        /// Registriert das Gerät an dem aktuell im Datenbankeintrag <see cref="RegisterDeviceModel.ServiceUrl"/> angebenenen Dienst.
        /// </summary>
        /// <param name="editRegisterDeviceModel"></param>
        /// <param name="authPrincipalModel"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="BusinessLayerException"></exception>
        private RegisterDeviceModel RegisterIdm(RegisterDeviceModel editRegisterDeviceModel, AuthPrincipalModel authPrincipalModel)
        {
            if (editRegisterDeviceModel == null)
            {
                throw new ArgumentNullException(nameof(editRegisterDeviceModel));
            }

            if (string.IsNullOrWhiteSpace(authPrincipalModel?.AuthToken))
            {
                throw new ArgumentNullException(nameof(authPrincipalModel.AuthToken));
            }

            // A missing identity throws NullReferenceException, not ArgumentNullException, before
            // any remote call.
            DeviceIdentityModel deviceIdentityModel = _DeviceIdentityService.GetDeviceIdentity();

            if (deviceIdentityModel == null)
            {
                throw new NullReferenceException(nameof(deviceIdentityModel));
            }

            // The serial number is the external token that is sent to IDM, ZKM and ZWM below.
            string serialNumber = deviceIdentityModel.SerialNumber;

            string refTokenMat = null;

            string mandantAccessToken = null;
            string zwmZeiterfassungsgeraetName = null;
            string zkmTuercontrollerName = null;
            bool isLegacyMandantAccessToken = false;

            // RefTokenMAT and the name are gathered from ZWM first and ZKM second. When both
            // supply a RefTokenMAT the ZKM one wins, so ZWM 'A' and ZKM 'B' give 'B'. A missing or
            // blank value only logs a warning.
            if (_DeviceIdentityService.IsZTAvailable())
            {
                var zeiterfassungsgeraetModel = GetZeiterfassungsgeraetFromZwm(editRegisterDeviceModel, authPrincipalModel);

                if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetModel?.RefTokenMAT))
                {
                    _logger.LORVENIAWarn("Kein RefTokenMAT in ZWM gesetzt für ZeiterfassungsgeraetToken {0}.", editRegisterDeviceModel.ZwmZeiterfassungsgeraetToken);
                }
                else
                {
                    refTokenMat = zeiterfassungsgeraetModel.RefTokenMAT;
                }

                // Set Name 
                if (!string.IsNullOrWhiteSpace(zeiterfassungsgeraetModel?.Name))
                {
                    zwmZeiterfassungsgeraetName = zeiterfassungsgeraetModel.Name;
                }
            }

            if (_DeviceIdentityService.IsTCAvailable())
            {
                // The handler gets the incoming model and the caller's principal. Its result may
                // be null, hence the null-conditional reads.
                var tuercontrollerModel = _ZkmTuercontrollerGetHandler.Get(editRegisterDeviceModel, authPrincipalModel);

                if (string.IsNullOrWhiteSpace(tuercontrollerModel?.RefTokenMAT))
                {
                    _logger.LORVENIAWarn("Kein RefTokenMAT in ZKM gesetzt für TuercontrollerToken {0}.", editRegisterDeviceModel.ZkmTuercontrollerToken);
                }
                else
                {
                    refTokenMat = tuercontrollerModel.RefTokenMAT;
                }

                // Set Name 
                if (!string.IsNullOrWhiteSpace(tuercontrollerModel?.Name))
                {
                    zkmTuercontrollerName = tuercontrollerModel.Name;
                }
            }

            // Without a RefTokenMAT from either service, the legacy path is taken: a new random
            // MAT is added or edited in IDM under the device identity token and becomes the device
            // secret. Otherwise the serial number is added as an external token to the existing
            // MAT, and the authentication key from IDM becomes the secret.
            if (string.IsNullOrWhiteSpace(refTokenMat))
            {
                // Es ist keine Anpassung im Sytemdienst notwendig - Neuld wird ein altes MAT im DeviceIdent gesetzt.
                isLegacyMandantAccessToken = true;

                mandantAccessToken = AddMATToIdmLegacy(editRegisterDeviceModel, deviceIdentityModel, authPrincipalModel);
            }
            else
            {
                mandantAccessToken = AddExternalTokenToMATIdm(refTokenMat, serialNumber, editRegisterDeviceModel, deviceIdentityModel, authPrincipalModel);
            }

            _logger.LORVENIADebug("RegisterDevice MAT updated MAT-Token '{0}' for Mandant '{1}' in IDM '{2}'.", refTokenMat, editRegisterDeviceModel.MandantToken, editRegisterDeviceModel.ServiceUrl);

            RegisterDeviceModel registerDeviceModel = null;
            // Exceptions from Delete or Add are logged and swallowed; the null check after the try
            // then handles them as a failed save.
            try
            {
                Delete();// Lokaler registrierung löschen, wenn eine existieren solte, dann erfolgt die Methode Add() nicht richtig
                // IdmMATToken stays empty for legacy registrations. UnregisterFromIdm and
                // DeleteIdmExternalTokenFromMAT rely on that to choose MAT-level removal and the
                // lookup by identity token.
                if (isLegacyMandantAccessToken)
                {
                    editRegisterDeviceModel.IdmMATToken = string.Empty;
                }
                else
                {
                    editRegisterDeviceModel.IdmMATToken = refTokenMat;
                }
                editRegisterDeviceModel.DeviceAuthSecret = mandantAccessToken;
                registerDeviceModel = Add(editRegisterDeviceModel);
            }
            catch (Exception ex) { _logger.LORVENIAError(nameof(RegisterIdm), ex); /* ignor exeption */ }

            if (registerDeviceModel == null)
            {
                // On a failed save the IDM side is undone first. For legacy registrations
                // IdmMATToken is empty, so the helper looks the MAT up by device identity token
                // and removes only its external token.
                DeleteIdmExternalTokenFromMAT(editRegisterDeviceModel, deviceIdentityModel, authPrincipalModel);
                throw new BusinessLayerException(ModelTextBaseService.DeviceRegisterService_ErrMsg_SaveDeviceRegistrationFailed);
            }

            // Remote ZKM and ZWM entries are written only after the local row exists, so
            // RollbackRegistration can find that row and work from it. With TServiceOverCloud set,
            // both services are skipped, including the name updates.
            if (_DeviceIdentityService.IsTCAvailable())
            {
                bool result = false;
                if (!editRegisterDeviceModel.TServiceOverCloud)
                {
                    if (isLegacyMandantAccessToken)
                    {
                        // result is true when the add returned null or a blank string, which the
                        // legacy helper and the external-token helper both use to signal failure.
                        result = string.IsNullOrWhiteSpace(AddMATToZkm(editRegisterDeviceModel, authPrincipalModel, mandantAccessToken, serialNumber));
                    }
                    else
                    {
                        result = string.IsNullOrWhiteSpace(AddExternalTokenToZkmInternal(editRegisterDeviceModel, authPrincipalModel, serialNumber));
                    }

                    // The rollback removes remote tokens and the local row. Its own errors are
                    // only logged, so the BusinessLayerException below always reaches the caller.
                    if (result)
                    {
                        try
                        {
                            RollbackRegistration();
                        }
                        catch (Exception ex)
                        {
                            _logger.LORVENIAError(nameof(RegisterIdm) + " Unregister after failed AddExternalTokenToZkmInternal", ex);
                        }
                        throw new BusinessLayerException(ModelTextBaseService.DeviceRegisterService_ErrMsg_AddMATFailed);
                    }

                    // Set name in ZKM, without use of inject
                    _SystemService.EditTC(zkmTuercontrollerName);
                }
            }

            // Same pattern as the ZKM block. If ZKM already succeeded and ZWM fails,
            // RollbackRegistration also tries to remove the ZKM entry, because UnregisterFromIdm
            // removes from every available service.
            if (_DeviceIdentityService.IsZTAvailable())
            {
                bool result = false;
                if (!editRegisterDeviceModel.TServiceOverCloud)
                {
                    if (isLegacyMandantAccessToken)
                    {
                        result = string.IsNullOrWhiteSpace(AddMATToZwm(editRegisterDeviceModel, authPrincipalModel, mandantAccessToken, serialNumber));
                    }
                    else
                    {
                        result = string.IsNullOrWhiteSpace(AddExternalTokenToZwm(editRegisterDeviceModel, authPrincipalModel, serialNumber));
                    }

                    if (result)
                    {
                        try
                        {
                            RollbackRegistration();
                        }
                        catch (Exception ex)
                        {
                            _logger.LORVENIAError(nameof(RegisterIdm) + " Unregister after failed AddExternalTokenToZwm", ex);
                        }
                        throw new BusinessLayerException(ModelTextBaseService.DeviceRegisterService_ErrMsg_AddZwmMATFailed);
                    }

                    // Set name in ZWM, without use of inject
                    _SystemService.EditZT(zwmZeiterfassungsgeraetName);
                }
            }

            // registerDeviceModel is the cached model returned by Add after Init reloaded it.
            _logger.LORVENIAInfo("Register Device registered successfully for Mandant '{0}' at '{1}' .", registerDeviceModel.MandantToken, registerDeviceModel.ServiceUrl);
            return registerDeviceModel;
        }

        /// <summary>
        /// Removes the registration data.
        /// </summary>
        public void Unregister()
        {
            // Full unregister: remote tokens in ZKM, ZWM and IDM are removed for TLS
            // registrations, then the local row is deleted.
            InternalUnregister(isUnauthorizedAuthentication: false);
        }

        /// <summary>
        /// Entfernt die Registrierung aufgrund nicht autorisierter Authentifizierung.
        /// </summary>
        public void UnregisterUnauthorizedAuthentication()
        {
            // Variant for a rejected login: DataHub connections are stopped and the local row is
            // deleted, but remote tokens are kept.
            InternalUnregister(isUnauthorizedAuthentication: true);
        }

        private void InternalUnregister(bool isUnauthorizedAuthentication = false)
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} isUnauthorizedAuthentication '{2}' ...", nameof(DeviceRegisterService), nameof(InternalUnregister), isUnauthorizedAuthentication);

            // While the device works as a ZT programming station, unregistering is refused before
            // anything changes. The check reads the cached model directly, so it returns false
            // when Init has not run yet.
            if (IsEnabledZTProgrammierstation())
            {
                throw new BusinessLayerException(ModelTextBaseService.DeviceRegisterService_Unregister_ErrMsg_IsEnabledZTProgrammierstation);
            }

            try
            {
                try
                {
                    // The row is read fresh from the database, not from the cache. During a
                    // migration GetFromDB returns null and the method returns as if not
                    // registered, though the finally below still runs.
                    RegisterDeviceModel registerDeviceModel = GetFromDB();

                    if (registerDeviceModel == null)
                    {
                        _logger.LORVENIAWarn($"Unregister Device not registered");
                        return;
                    }

                    // DataHub connections are stopped before any remote removal, also in the
                    // unauthorized variant.
                    if (_DataHubNotificationService != null)
                    {
                        _DataHubNotificationService.StopAllConnections();
                    }

                    if (isUnauthorizedAuthentication)
                    {
                        // Technische de-/registrierung am IDM und weiteren Diensten soll nicht ausgeführt werden, da der Account bzw. deviceAuthSecret noch vorhanden ist, es ist nur ein login-ticket  ungültig.
                        return;
                    }

                    // Only TLS registrations have IDM-side entries to remove; TService
                    // registrations go straight to the local delete.
                    if (registerDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.TLS)
                    {
                        UnregisterFromIdm(registerDeviceModel);
                    }
                }
                finally
                {
                    // Runs on every path past the programming-station check, including not
                    // registered, the unauthorized case and exceptions from UnregisterFromIdm,
                    // which still propagate afterwards. Delete runs Init and flags a restart, so
                    // the cache becomes an empty model.
                    Delete();

                    _DeviceAuthenticationStateService.Logout();
                    _logger.LORVENIAInfo($"Unregister Registration deleted.");
                }
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1} isUnauthorizedAuthentication '{2}'", nameof(DeviceRegisterService), nameof(InternalUnregister), isUnauthorizedAuthentication);
            }
        }

        /// <summary>
        /// Removes a registration that was just stored but could not be completed. Unlike Unregister,
        /// it does not apply the programming-station check.
        /// </summary>
        private void RollbackRegistration()
        {
            // Reads the row that RegisterIdm just stored. If it is missing, the remote step is
            // skipped, but Delete and Logout still run.
            RegisterDeviceModel registerDeviceModel = GetFromDB();
            try
            {
                _DataHubNotificationService?.StopAllConnections();
                if (registerDeviceModel?.RegisterDeviceState == EnumRegisterDeviceState.TLS)
                {
                    UnregisterFromIdm(registerDeviceModel);
                }
            }
            finally
            {
                Delete();
                _DeviceAuthenticationStateService.Logout();
            }
        }

        public RegisterDeviceModel GetRegisterDeviceModel()
        {
            // init if not initialized
            if (_RegisterDeviceModel == null)
            {
                // Init never leaves the cache null, so the result is the stored registration or an
                // empty model. After Deinit the cache is rebuilt here on the next call.
                Init();
            }

            return _RegisterDeviceModel;
        }

        /// <summary>
        /// Build relative URL to USER Identity-Management with <paramref name="host"/>
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public string BuildIdmServiceUrl(string host)
        {
            if (string.IsNullOrWhiteSpace(host))
            {
                throw new ArgumentNullException(nameof(host));
            }

            // Only a bare host is accepted, and anything with a slash is rejected. There is no '#'
            // custom form here, unlike BuildDatahubServiceUrl.
            if (host.Contains("/"))
            {
                throw new BusinessLayerException(ModelTextBaseService.DeviceRegisterService_ErrMsg_HostInvalid);
            }

            // Scheme, port and path come from the configured default IDM URL, and only the host is
            // replaced. Reading Uri throws UriFormatException when the combined URL is not valid.
            UriBuilder url = new UriBuilder(ConfigHelper.GetConfigValue("DefaultIdmServiceUrl", "AppSettings"));
            url.Host = host;

            return url.Uri.ToString();
        }

        /// <summary>
        /// Erstellt die URL zum Datahub-Dienst aus der im Konfigurationsparameter "DefaultDatahubServiceUrl" hinterlegten URL und des Hosts/IP-Adresse
        /// </summary>
        /// <param name="host">Achtung, wird der String mit <see cref="CustomServiceUrlPrefix"/> begonnen, wird der Adresse als Benutzerdefinierte URL verwendet.</param>
        /// <returns>URL to DataHub service</returns>
        public string BuildDatahubServiceUrl(string host)
        {
            if (string.IsNullOrWhiteSpace(host))
            {
                throw new ArgumentNullException(nameof(host));
            }

            _logger.LORVENIADebug($"{nameof(DeviceRegisterService)}.{nameof(BuildDatahubServiceUrl)} dataHubUrl '{host}' ...");

            // A '#' prefix marks a custom URL: the rest is returned as is, without the slash check
            // or any other validation. A host of only '#' passes the blank check and returns an
            // empty string.
            if (host.StartsWith(CustomServiceUrlPrefix))
            {
                string customDataHubUrl = host.Substring(CustomServiceUrlPrefix.Length);

                _logger.LORVENIADebug($"{nameof(DeviceRegisterService)}.{nameof(BuildDatahubServiceUrl)} Custom-dataHubUrl '{customDataHubUrl}' ...");

                return customDataHubUrl;
            }

            if (host.Contains("/"))
            {
                throw new BusinessLayerException(ModelTextBaseService.DeviceRegisterService_ErrMsg_HostInvalid);
            }

            //URL from config
            UriBuilder urlBuilder = new UriBuilder(ConfigHelper.GetConfigValue("DefaultDatahubServiceUrl", "AppSettings"));
            // Same host replacement as BuildIdmServiceUrl, but based on DefaultDatahubServiceUrl.
            urlBuilder.Host = host;
            string dataHubUrl = urlBuilder.Uri.ToString();

            _logger.LORVENIADebug($"{nameof(DeviceRegisterService)}.{nameof(BuildDatahubServiceUrl)} dataHubUrl '{dataHubUrl}' ...");

            return dataHubUrl;
        }

        public ServiceUrlBuilderResultModel GetDatahubServiceUrlBuilderResultModel(string host)
        {
            // The blank check sits outside the try, so a blank host throws to the caller. Errors
            // while building the URL are caught and reported through HasError and ErrorMessage.
            if (string.IsNullOrWhiteSpace(host))
            {
                throw new ArgumentNullException(nameof(host));
            }

            ServiceUrlBuilderResultModel result = new ServiceUrlBuilderResultModel();

            try
            {
                if (host.StartsWith(CustomServiceUrlPrefix))
                {
                    // Custom URLs return early with IsCustomUrl set. HasError is not assigned, and
                    // no web app URL is built.
                    result.ServiceUrl = BuildDatahubServiceUrl(host);
                    result.IsCustomUrl = true;
                    return result;
                }

                string dataHubUrl = BuildDatahubServiceUrl(host);
                if (!string.IsNullOrWhiteSpace(dataHubUrl))
                {
                    result.ServiceUrl = dataHubUrl;
                    result.HasError = false;

                    // URL to WebApp
                    string tsUIWebAppUrl = ConfigHelper.GetConfigValue("DefaultTSUIWebAppUrl", "AppSettings");
                    // The web app URL is optional: without a DefaultTSUIWebAppUrl setting,
                    // TSUIWebAppUrl stays unset. When the setting is present, its host is replaced
                    // by the same host as the DataHub URL.
                    if (!string.IsNullOrWhiteSpace(tsUIWebAppUrl))
                    {
                        UriBuilder webAppUrlBuilder = new UriBuilder(tsUIWebAppUrl);
                        webAppUrlBuilder.Host = host;
                        result.TSUIWebAppUrl = webAppUrlBuilder.Uri.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a host containing a slash, becomes HasError together with
                // the exception message, and nothing is rethrown.
                result.HasError = true;
                result.ErrorMessage = ex.Message;
                _logger.LORVENIAFatal($"{nameof(DeviceRegisterService)}.{nameof(GetDatahubServiceUrlBuilderResultModel)} host '{host}'", ex);
            }

            return result;
        }

        public ServiceUrlBuilderResultModel GetIdmServiceUrlBuilderResultModel(string host)
        {
            ServiceUrlBuilderResultModel result = new ServiceUrlBuilderResultModel();

            try
            {
                // Like the DataHub variant, the custom value is returned without its "#" prefix.
                // A null host throws inside the try and ends up in HasError.
                if (host.StartsWith(CustomServiceUrlPrefix))
                {
                    result.ServiceUrl = host.Substring(CustomServiceUrlPrefix.Length);
                    result.IsCustomUrl = true;
                    return result;
                }

                string idmUrl = BuildIdmServiceUrl(host);
                if (!string.IsNullOrWhiteSpace(idmUrl))
                {
                    result.ServiceUrl = idmUrl;
                    result.HasError = false;
                }
            }
            catch (Exception ex)
            {
                // Only HasError is set here; ErrorMessage is not filled, unlike in the DataHub
                // variant.
                result.HasError = true;
                _logger.LORVENIAFatal($"{nameof(DeviceRegisterService)}.{nameof(GetIdmServiceUrlBuilderResultModel)} host '{host}'", ex);
            }

            return result;
        }

        /// <summary>
        /// Gibt den Default IDM-Host aus der App-Konfiguration "DefaultIdmServiceUrl" zurück
        /// </summary>
        /// <returns>IDM-Host oder Leerstring</returns>
        public string GetDefaultIdmHost()
        {
            // Returns just the host part of the configured default IDM URL, the part that
            // BuildIdmServiceUrl replaces.
            UriBuilder url = new UriBuilder(ConfigHelper.GetConfigValue("DefaultIdmServiceUrl", "AppSettings"));

            return url.Host;
        }

        /// <summary>
        /// Gibt den Default DataHub-Host aus der App-Konfiguration "DefaultDatahubServiceUrl" zurück
        /// </summary>
        /// <returns>Datahub-Host oder Leerstring</returns>
        public string GetDefaultDatahubHost()
        {
            UriBuilder url = new UriBuilder(ConfigHelper.GetConfigValue("DefaultDatahubServiceUrl", "AppSettings"));

            return url.Host;
        }

        /// <summary>
        /// Initialisiert die Registrierung des Gerätes.
        /// </summary>
        public void Init()
        {
            // Falls back to an empty model when GetFromDB returns null, either because no row
            // exists or because a migration is running, so the static cache is never null after
            // Init.
            RegisterDeviceModel registerDeviceModel = GetFromDB() ?? new RegisterDeviceModel();

            _RegisterDeviceModel = registerDeviceModel;

            // The notification service is chosen by state: TService gets the TService variant, and
            // every other state, including that of an empty model, gets the IDM variant. It is
            // resolved from the global Unity container rather than injected.
            if (_RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.TService)
            {
                _DataHubNotificationService = UnityConfigBaseService.GetConfiguredContainer().Resolve<ITServiceDataHubNotificationService>();
            }
            else
            {
                _DataHubNotificationService = UnityConfigBaseService.GetConfiguredContainer().Resolve<IIdmDataHubNotificationService>();
            }

            _logger.LORVENIADebug($"{nameof(DeviceRegisterService)}.{nameof(Init)}");
        }

        public void Deinit()
        {
            // Clears both caches. The next GetRegisterDeviceModel runs Init again; until then
            // IsEnabledZTProgrammierstation returns false and the unregister paths skip stopping
            // DataHub connections.
            _DataHubNotificationService = null;
            _RegisterDeviceModel = null;

            _logger.LORVENIADebug($"{nameof(DeviceRegisterService)}.{nameof(Deinit)}");
        }





        private RegisterDeviceModel GetFromDB()
        {
            // While a migration runs, no query is made and null is returned, which Init and the
            // unregister paths treat like an unregistered device.
            if (DevicecontrollerConfigurationDBContextFactory.IsRunningMigration == true)
            {
                _logger.LORVENIADebug($"{nameof(DeviceRegisterService)}.{nameof(GetFromDB)} Database migration running.");
                return null;
            }

            DBRegisterDeviceModel dbRegisterDevice = null;
            using (DevicecontrollerConfigurationDBContext dbContext = _ConfigDBContextFactory.CreateDbContext())
            {
                lock (_LockDB)
                {
                    // Only the first row is read. The register paths keep the table to one row by
                    // calling Delete before Add.
                    dbRegisterDevice = dbContext.TAB_REGISTERDEVICE.FirstOrDefault();
                }
            }

            if (dbRegisterDevice == null)
            {
                _logger.LORVENIADebug($"{nameof(GetRegisterDeviceModel)} not found in TAB_REGISTERDEVICE");
            }

            // Init uses an empty model whenever this returns null.
            return _Mapper.Map<RegisterDeviceModel>(dbRegisterDevice);
        }

        private RegisterDeviceModel Add(RegisterDeviceModel registerDeviceModel)
        {
            if (registerDeviceModel == null)
            {
                throw new ArgumentNullException(nameof(registerDeviceModel));
            }

            // All four fields must be non-blank, and they are checked before the Id is set or
            // anything is written.
            if (string.IsNullOrWhiteSpace(registerDeviceModel.MandantToken))
            {
                throw new ArgumentNullException(nameof(registerDeviceModel.MandantToken));
            }

            if (string.IsNullOrWhiteSpace(registerDeviceModel.MandantName))
            {
                throw new ArgumentNullException(nameof(registerDeviceModel.MandantName));
            }

            if (string.IsNullOrWhiteSpace(registerDeviceModel.ServiceUrl))
            {
                throw new ArgumentNullException(nameof(registerDeviceModel.ServiceUrl));
            }

            if (string.IsNullOrWhiteSpace(registerDeviceModel.DeviceAuthSecret))
            {
                throw new ArgumentNullException(nameof(registerDeviceModel.DeviceAuthSecret));
            }

            // Each insert gets a new Id, so the stored row never keeps the Id of the incoming
            // model.
            registerDeviceModel.Id = Guid.NewGuid();
            DBRegisterDeviceModel dbRegisterDeviceModel = _Mapper.Map<DBRegisterDeviceModel>(registerDeviceModel);

            try
            {

                using (DevicecontrollerConfigurationDBContext dbContext = _ConfigDBContextFactory.CreateDbContext())
                {
                    lock (_LockDB)
                    {
                        // Last-change data is set on the entity before it is added. Existing rows
                        // are not removed here, so callers run Delete first.
                        dbContext.UpdateLastChangeAndModifier(dbRegisterDeviceModel);
                        dbContext.Add(dbRegisterDeviceModel);
                        dbContext.SaveChanges();
                    }
                }
            }
            finally
            {
                // Init and the restart flag run even when the save throws, so the cache is
                // reloaded from the database either way; the exception still propagates to the
                // caller.
                Init();
                _RestartRequiredService.SetRestartDeviceIsRequired();
            }

            // Returns the cached model that Init just reloaded, which is the row as read from the
            // database, not the input object.
            return GetRegisterDeviceModel();
        }

        private void Delete()
        {
            try
            {
                using (DevicecontrollerConfigurationDBContext dbContext = _ConfigDBContextFactory.CreateDbContext())
                {
                    lock (_LockDB)
                    {
                        // Removes every row in one save; an empty table is not an error.
                        dbContext.TAB_REGISTERDEVICE.RemoveRange(dbContext.TAB_REGISTERDEVICE);
                        dbContext.SaveChanges();
                    }
                }

                _logger.LORVENIADebug($"{nameof(DeviceRegisterService)}.{nameof(Delete)}");
            }
            finally
            {
                // As in Add, the cache is reloaded and a restart is flagged whether or not the
                // removal succeeded. After a successful delete the cache holds an empty model.
                Init();
                _RestartRequiredService.SetRestartDeviceIsRequired();
            }
        }

        /// <summary>
        /// Setzen des Zkm (extern<->Intern) Externaltoken
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public RegisterDeviceModel SetRegisteredZkmExternalToken(string zkmTuercontrollerToken)
        {
            if (string.IsNullOrWhiteSpace(zkmTuercontrollerToken))
            {
                throw new ArgumentNullException(nameof(zkmTuercontrollerToken));
            }

            bool isEdit = false;
            try
            {
                using (DevicecontrollerConfigurationDBContext dbContext = _ConfigDBContextFactory.CreateDbContext())
                {
                    lock (_LockDB)
                    {
                        // Editing requires an existing registration. Without a row an
                        // ArgumentNullException is thrown inside the lock, and the finally skips
                        // Init because isEdit is still false.
                        DBRegisterDeviceModel currentdbRegisterDeviceModel = dbContext.TAB_REGISTERDEVICE.FirstOrDefault();
                        if (currentdbRegisterDeviceModel == null)
                        {
                            throw new ArgumentNullException("TAB_REGISTERDEVICE not found");
                        }

                        currentdbRegisterDeviceModel.ZkmTuercontrollerToken = zkmTuercontrollerToken;

                        dbContext.UpdateLastChangeAndModifier(currentdbRegisterDeviceModel);
                        dbContext.SaveChanges();

                        // isEdit is set only after SaveChanges succeeded, so the cache reload and
                        // the restart flag happen only for a saved change.
                        isEdit = true;
                    }
                }
            }
            finally
            {
                if (isEdit)
                {
                    Init();
                    _RestartRequiredService.SetRestartDeviceIsRequired();
                }
            }

            // The returned model comes from the cache, which Init refreshed when the save
            // succeeded.
            return GetRegisterDeviceModel();
        }

        /// <summary>
        /// Aktuell für die Einrichtung der Registrierung nicht verwendet.
        /// Setzt den ZKM - ZT Programmierungs Modus zurück.
        /// </summary>
        public void ResetRegisteredZkmExternalToken()
        {
            bool isEdit = false;
            try
            {
                using (DevicecontrollerConfigurationDBContext dbContext = _ConfigDBContextFactory.CreateDbContext())
                {
                    lock (_LockDB)
                    {
                        DBRegisterDeviceModel currentdbRegisterDeviceModel = dbContext.TAB_REGISTERDEVICE.FirstOrDefault();
                        if (currentdbRegisterDeviceModel == null)
                        {
                            // With no row the method returns quietly: the debug log after the
                            // using is skipped, and the finally does nothing because isEdit is
                            // false.
                            return;
                        }

                        // Clearing the ZKM token also makes IsEnabledZTProgrammierstation return
                        // false after Init, since that check needs both the ZWM and the ZKM token.
                        currentdbRegisterDeviceModel.ZkmTuercontrollerToken = null;

                        dbContext.UpdateLastChangeAndModifier(currentdbRegisterDeviceModel);
                        dbContext.SaveChanges();

                        isEdit = true;
                    }
                }

                _logger.LORVENIADebug($"{nameof(DeviceRegisterService)}.DeleteZkmExternalToken");
            }
            finally
            {
                if (isEdit)
                {
                    Init();
                    _RestartRequiredService.SetRestartDeviceIsRequired();
                }
            }
        }

        #region IDM

        [Obsolete("Abwärtskompatibilität.")]
        private string AddMATToIdmLegacy(RegisterDeviceModel registerDeviceModel, DeviceIdentityModel deviceIdentityModel, AuthPrincipalModel authPrincipalModel)
        {
            _logger.LORVENIADebug("AddMATToIdmLegacy. Kein RefTokenMAT gefunden, verwendet Legacy-Registrierung.");
            // InitialMAT
            var initialMandantAccessToken = Guid.NewGuid().ToString();
            // A fresh GUID string serves as the new mandant access token. It is sent to IDM and,
            // on success, returned to become the stored device secret. A null answer from IDM is a
            // registration failure.
            var idmDeviceIdentityModel = AddMATToIdm(registerDeviceModel, deviceIdentityModel, authPrincipalModel, initialMandantAccessToken);

            if (idmDeviceIdentityModel == null)
            {
                throw new BusinessLayerException(ModelTextBaseService.DeviceRegisterService_ErrMsg_IdmDeviceRegistrationFailed);
            }

            return initialMandantAccessToken;
        }

        [Obsolete("Abwärtskompatibilität.")]
        private IdmDeviceIdentityModelV2 AddMATToIdm(RegisterDeviceModel registerDeviceModel, DeviceIdentityModel deviceIdentityModel, AuthPrincipalModel authPrincipalModel, string newAccessToken)
        {
            // This helper does not catch exceptions, so IDM errors propagate through
            // AddMATToIdmLegacy to RegisterIdm before anything is stored locally.
            if (string.IsNullOrWhiteSpace(registerDeviceModel.ServiceUrl))
            {
                throw new ArgumentNullException(nameof(registerDeviceModel.ServiceUrl));
            }

            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            IIdmIdentityManagementClientService idmClientService = _IdmClientFactoryService.CreateIdentityManagementClientService(registerDeviceModel.ServiceUrl, authPrincipalModel);

            if (idmClientService == null)
            {
                throw new NullReferenceException(nameof(idmClientService));
            }

            // The MAT is keyed by the device identity token: an existing one is edited with the
            // new access token, and otherwise a new MAT is added, so repeated legacy registrations
            // reuse the same MAT.
            var deviceViewIdentity = idmClientService.GetMATByToken(deviceIdentityModel.IdentityToken);
            if (deviceViewIdentity != null)
            {
                deviceViewIdentity = idmClientService.EditMAT(newAccessToken, deviceIdentityModel.IdentityToken, deviceIdentityModel.DeviceType, deviceIdentityModel.SerialNumber, "");
                _logger.LORVENIADebug("AddMATToIdm MAT updated MAT-Token '{0}' for Mandant '{1}' in IDM '{2}'.", deviceIdentityModel.IdentityToken, registerDeviceModel.MandantToken, registerDeviceModel.ServiceUrl);
            }
            else
            {
                deviceViewIdentity = idmClientService.AddMAT(newAccessToken, deviceIdentityModel.IdentityToken, deviceIdentityModel.DeviceType, deviceIdentityModel.SerialNumber, "");
                _logger.LORVENIADebug("AddMATToIdm MAT-Token '{0}' added for Mandant '{1}' in IDM '{2}'.", deviceIdentityModel.IdentityToken, registerDeviceModel.MandantToken, registerDeviceModel.ServiceUrl);
            }

            return deviceViewIdentity;
        }


        [Obsolete("Abwärtskompatibilitä. Use DeleteIdmExternalTokenFromMAT")]
        private void DeleteMATFromIdm(RegisterDeviceModel registerDeviceModel, DeviceIdentityModel deviceIdentityModel, AuthPrincipalModel authPrincipalModel)
        {
            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            try
            {
                var idmClientService = _IdmClientFactoryService.CreateIdentityManagementClientService(registerDeviceModel.ServiceUrl, authPrincipalModel);

                if (idmClientService == null)
                {
                    throw new NullReferenceException(nameof(idmClientService));
                }

                // Looks the MAT up by device identity token, the same key AddMATToIdm used. A
                // missing MAT is logged and treated as already removed, and service errors are
                // logged and swallowed.
                var deviceViewIdentity = idmClientService.GetMATByToken(deviceIdentityModel.IdentityToken);
                if (deviceViewIdentity == null)
                {
                    _logger.LORVENIAError("Unregister MAT '{0}' not found in IDM '{1}'.", null, deviceIdentityModel.IdentityToken, registerDeviceModel.ServiceUrl);
                    return;
                }

                // 1. Remove MAT
                idmClientService.DeleteMAT(deviceViewIdentity.IdentityToken);

                _logger.LORVENIAInfo("Unregister MAT '{0}' deleted. IDM '{1}'.", deviceIdentityModel.IdentityToken, registerDeviceModel.ServiceUrl);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(DeleteMATFromIdm), ex);
            }
        }

        private string AddExternalTokenToMATIdm(string matToken, string externalToken, RegisterDeviceModel registerDeviceModel, DeviceIdentityModel deviceIdentityModel, AuthPrincipalModel authPrincipalModel)
        {
            if (string.IsNullOrWhiteSpace(matToken))
            {
                throw new ArgumentNullException(nameof(matToken));
            }

            if (string.IsNullOrWhiteSpace(externalToken))
            {
                throw new ArgumentNullException(nameof(externalToken));
            }

            if (string.IsNullOrWhiteSpace(registerDeviceModel.ServiceUrl))
            {
                throw new ArgumentNullException(nameof(registerDeviceModel.ServiceUrl));
            }

            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            IIdmIdentityManagementClientService idmClientService = _IdmClientFactoryService.CreateIdentityManagementClientService(registerDeviceModel.ServiceUrl, authPrincipalModel);

            if (idmClientService == null)
            {
                throw new NullReferenceException(nameof(idmClientService));
            }

            // The MAT named by RefTokenMAT must already exist in IDM; this path does not create
            // it.
            var deviceViewIdentity = idmClientService.GetMATByToken(matToken);
            if (deviceViewIdentity == null)
            {
                throw new BusinessLayerException(ModelTextBaseService.DeviceRegisterService_ErrMsg_IdmDeviceRegistrationFailed);
            }

            // 1. AddExternalTokenForMAT
            var editEternalToken = idmClientService.AddExternalTokenForMAT(matToken, externalToken, deviceIdentityModel.DeviceType, "");
            // A blank answer from AddExternalTokenForMAT means the external token was not
            // attached, and it aborts the registration before any local change.
            if (string.IsNullOrWhiteSpace(editEternalToken))
            {
                _logger.LORVENIAError("ExternalToken {0} not added to MAT {1}", null, externalToken, matToken);
                throw new BusinessLayerException(ModelTextBaseService.DeviceRegisterService_ErrMsg_IdmDeviceRegistrationFailed);
            }

            // 2. get Key from AuthModel
            var authenticationModel = GetAuthenticationModel(deviceViewIdentity.RefToken_Authentication, registerDeviceModel.ServiceUrl, authPrincipalModel);
            // The device secret is the Key of the authentication referenced by the MAT, fetched
            // with the caller's auth token, and a missing model or key aborts. A blank
            // RefToken_Authentication makes GetAuthenticationModel throw ArgumentNullException
            // instead.
            if (string.IsNullOrWhiteSpace(authenticationModel?.Key))
            {
                throw new BusinessLayerException(ModelTextBaseService.DeviceRegisterService_ErrMsg_IdmDeviceRegistrationFailed);
            }

            return authenticationModel.Key;
        }

        /// <summary>
        /// Löscht das MAT am ZKM-Dienst auf der aktuell registrierten ZK-Lizenz.
        /// </summary>
        [Obsolete("Abwärtskompatibilität. Use DeleteIdmExternalTokenFromMAT")]
        private void DeleteMATFromZkm(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel)
        {
            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            try
            {
                // Skips the call for the fixed literal TC token, and for a blank token after
                // logging a warning. Other errors are logged and swallowed.
                if ("TC@pelnetor.TService".Equals(registerDeviceModel.ZkmTuercontrollerToken))
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(registerDeviceModel.ZkmTuercontrollerToken))
                {
                    _logger.LORVENIAWarn("ZkmTuercontrollerToken null or empty. can not DeleteMATForTuercontroller");
                    return;
                }

                _ZkClientFactoryService.CreateZutrittkontrolleManagementClient(registerDeviceModel.ServiceUrl, authPrincipalModel).
                    DeleteMATForTuercontroller(registerDeviceModel.ZkmTuercontrollerToken);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(DeleteMATFromZkm), ex);
            }
        }

        /// <summary>
        /// Löscht den Idm-ExternalToken ohne Berücksichtigung der Versionsung! 
        /// </summary>
        /// <param name="registerDeviceModel"></param>
        /// <param name="deviceIdentityModel"></param>
        /// <param name="authPrincipalModel"></param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="NullReferenceException"></exception>
        private void DeleteIdmExternalTokenFromMAT(RegisterDeviceModel registerDeviceModel, DeviceIdentityModel deviceIdentityModel, AuthPrincipalModel authPrincipalModel)
        {
            // The argument checks sit outside the try and throw, while errors from the IDM calls
            // are logged and swallowed.
            if (string.IsNullOrWhiteSpace(registerDeviceModel?.ServiceUrl))
            {
                throw new ArgumentNullException(nameof(registerDeviceModel.ServiceUrl));
            }

            if (deviceIdentityModel == null)
            {
                throw new ArgumentNullException(nameof(deviceIdentityModel));
            }

            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            try
            {
                var idmClientService = _IdmClientFactoryService.CreateIdentityManagementClientService(registerDeviceModel.ServiceUrl, authPrincipalModel);

                if (idmClientService == null)
                {
                    throw new NullReferenceException(nameof(idmClientService));
                }

                // Uses the stored MAT token and falls back to the device identity token for legacy
                // registrations, whose IdmMATToken is empty; this matches the key AddMATToIdm
                // used.
                string matToken = registerDeviceModel.IdmMATToken;
                if (string.IsNullOrWhiteSpace(registerDeviceModel.IdmMATToken))
                {
                    matToken = deviceIdentityModel.IdentityToken;
                }

                var deviceViewIdentity = idmClientService.GetMATByToken(matToken);
                if (deviceViewIdentity == null)
                {
                    _logger.LORVENIAError("Unregister MAT '{0}' not found in IDM '{1}'.", null, matToken, registerDeviceModel.ServiceUrl);
                    return;
                }

                // 1. Delete ExternalToken
                idmClientService.DeleteExternalTokenForMAT(matToken);

                _logger.LORVENIAInfo("Unregister. ExternalToken for MAT '{0}' deleted. IDM '{1}'.", matToken, registerDeviceModel.ServiceUrl);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("DeleteExternalTokenForMAT", ex);
            }
        }

        [Obsolete("Abwärtskompatibilität. Use DeleteExternalTokenFromZwm")]
        private void DeleteMATFromZwm(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel)
        {
            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            try
            {
                // Same skip rules as DeleteExternalTokenFromZwm, but the whole MAT is removed from
                // the ZWM device.
                if ("ZT@pelnetor.TService".Equals(registerDeviceModel.ZwmZeiterfassungsgeraetToken))
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(registerDeviceModel.ZwmZeiterfassungsgeraetToken))
                {
                    _logger.LORVENIAWarn("ZwmZeiterfassungsgeraetToken null or empty. can not DeleteMATForZeiterfassungsgeraet");
                    return;
                }

                _ZwClientFactoryService.CreateZeitwirtschaftManagementClient(registerDeviceModel.ServiceUrl, authPrincipalModel).
                    DeleteMATForZeiterfassungsgeraet(registerDeviceModel.ZwmZeiterfassungsgeraetToken);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(DeleteMATFromZwm), ex);
            }
        }

        [Obsolete("Abwärtskompatibilität. Use AddExternalTokenToZkmInternal")]
        private string AddMATToZkm(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel, string mandantAccessToken, string externalToken)
        {
            try
            {
                // Returns an empty string without a call for the fixed literal TC token. Otherwise
                // it returns the result of AddMATForTuercontroller, or null after a logged
                // exception.
                if ("TC@pelnetor.TService".Equals(registerDeviceModel.ZkmTuercontrollerToken))
                {
                    return string.Empty;
                }

                return _ZkClientFactoryService.CreateZutrittkontrolleManagementClient(registerDeviceModel.ServiceUrl, authPrincipalModel).
                    AddMATForTuercontroller(registerDeviceModel.ZkmTuercontrollerToken, mandantAccessToken, externalToken);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(AddMATToZkm), ex);
            }

            return null;
        }

        private string AddExternalTokenToZkmInternal(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel, string externalToken)
        {
            try
            {
                // Delegates to the handler. Any exception is logged and reported as null, which
                // RegisterIdm treats as failure and rolls back.
                return _ZkmTuercontrollerExternaltokenAddHandler.Add(registerDeviceModel, authPrincipalModel, externalToken);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(AddExternalTokenToZkmInternal), ex);
            }

            return null;
        }

        private Authentication.Service.NSwag.AuthenticationModelV2 GetAuthenticationModel(string refTokenAuthentication, string idmServiceUrl, AuthPrincipalModel authPrincipalModel)
        {
            if (string.IsNullOrWhiteSpace(refTokenAuthentication))
            {
                throw new ArgumentNullException(nameof(refTokenAuthentication));
            }

            if (string.IsNullOrWhiteSpace(idmServiceUrl))
            {
                throw new ArgumentNullException(nameof(idmServiceUrl));
            }

            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }

            // The authentication client is created from the URL alone, and the caller's AuthToken
            // is passed with the request instead.
            Authentication.Client.AuthenticationClient authenticationClient = _IdmClientFactoryService.CreateIdmAuthenticationClient(idmServiceUrl);

            if (authenticationClient == null)
            {
                throw new NullReferenceException(nameof(authenticationClient));
            }

            var authenticationModel = authenticationClient.GetAuthenticationModel(authPrincipalModel.AuthToken, refTokenAuthentication);

            // A missing model is logged and returned as null, which AddExternalTokenToMATIdm turns
            // into a registration failure.
            if (authenticationModel == null)
            {
                _logger.LORVENIAError("GetAuthenticationModel AuthenticationModel not found for AuthenticationToken '{0}'", null, refTokenAuthentication);
                return null;
            }

            return authenticationModel;
        }

        #endregion

        public bool IsEnabledZTProgrammierstation()
        {
            // Reads the cached model without calling Init, so it returns false before the first
            // load and after Deinit.
            if (_RegisterDeviceModel == null)
            {
                return false;
            }

            if (_RegisterDeviceModel.RegisterDeviceState != EnumRegisterDeviceState.TLS)
            {
                return false;
            }

            if (!_DeviceIdentityService.IsZTAvailable())
            {
                return false;
            }

            // Station mode needs a TLS registration on a device with ZT and both tokens non-blank.
            // SetRegisteredZkmExternalToken and ResetRegisteredZkmExternalToken switch it by
            // setting or clearing the ZKM token.
            if (!string.IsNullOrWhiteSpace(_RegisterDeviceModel.ZwmZeiterfassungsgeraetToken)
                && !string.IsNullOrWhiteSpace(_RegisterDeviceModel.ZkmTuercontrollerToken))
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
