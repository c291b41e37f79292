/*
 * Carries out a password factory reset, including admin credentials, when a validated
 * password-reset message arrives from the DataHub. Start reads the last persisted reset time and
 * passes it to the base OnStart. The base worker then calls WorkerBusinessTask, which, when the
 * schedule is due, fetches the latest message through GetPasswordResetMessageFromDataHub, a
 * wrapper around the base GetMessage. The two overridden ProcessMessage methods accept the two
 * NSwag DataModel types, deserialize the payload and pass it to a private ProcessMessage. That
 * method skips messages not newer than _MaxMessageSended, validates Authority and Jwt, runs the
 * reset, and then stores the new timestamp and result through the status service.
 */
using AutoMapper;
using RENBETIX.Extensions.Notification.Abstracts.Models;
using DataHub.Service.NSwag;
using DataHub.Service.TService.NSwag;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;

namespace LORVENIA.Base.Service.BusinessLayer.Services.WorkerServices
{
    /// <summary>
    /// ResetDataService für IDM-PasswordReset
    /// </summary>
    public class PasswordResetBusinessService : IdmBusinessBaseService, IPasswordResetBusinessService
    {
        /// <summary>
        /// Performs the factory reset once a request has passed validation.
        /// </summary>
        private readonly IPasswordRepository _PasswordRepository;
        /// <summary>
        /// Holds the send time of the last handled message and its result; Start reads it back.
        /// </summary>
        private readonly IPasswortStatusService _PasswortStatusService;
        private readonly IDataHubMessageDeserializeHandler _DataHubMessageDeserializeHandler;
        /// <summary>
        /// Checks a message's Authority and Jwt before anything is reset.
        /// </summary>
        private readonly IDataHubRequestMessageValidateHandler _DataHubRequestMessageValidateHandler;

        /// <summary>
        /// Welcher Type ist eine valide DataHubMessage
        /// </summary>
        protected override Type DataHubMessageType => typeof(PasswordResetMessageModel);

        /// <exception cref="ArgumentNullException"></exception>
        public PasswordResetBusinessService(IClientFactoryService clientFactoryService,
                                     IMapper mapper,
                                     ISystemInfoService systemInfoService,
                                     IIdentityManagementService identityManagementService,
                                     IScheduleService scheduleService,
                                     IDeviceRegisterService deviceRegisterService,
                                     IDeviceAuthenticationV2Service deviceAuthenticationService,
                                     IDeviceIdentityService deviceIdentityService,
                                     IPasswordRepository passwordRepository,
                                     IPasswortStatusService passwortStatusService,
                                     IDataHubBusinessService dataHubBusinessService,
                                     IDataHubLatestMessageGetHandler dataHubLatestMessageGetHandler,
                                     IDataHubMessageDeserializeHandler dataHubMessageDeserializeHandler,
                                     IDataHubRequestMessageValidateHandler dataHubRequestMessageValidateHandler) : base(clientFactoryService,
                                                                                                              mapper,
                                                                                                              systemInfoService,
                                                                                                              identityManagementService,
                                                                                                              scheduleService,
                                                                                                              deviceRegisterService,
                                                                                                              deviceAuthenticationService,
                                                                                                              deviceIdentityService,
                                                                                                              dataHubBusinessService,
                                                                                                              dataHubLatestMessageGetHandler,
                                                                                                              dataHubMessageDeserializeHandler)
        {
            _PasswordRepository = passwordRepository ?? throw new ArgumentNullException(nameof(passwordRepository));
            _PasswortStatusService = passwortStatusService ?? throw new ArgumentNullException(nameof(passwortStatusService));
            // The same deserialize handler goes to the base class and is also kept here for the
            // ProcessMessage overloads.
            _DataHubMessageDeserializeHandler = dataHubMessageDeserializeHandler ?? throw new ArgumentNullException(nameof(dataHubMessageDeserializeHandler));
            _DataHubRequestMessageValidateHandler = dataHubRequestMessageValidateHandler ?? throw new ArgumentNullException(nameof(dataHubRequestMessageValidateHandler));
        }

        /// <summary>
        /// Worker Service starten
        /// </summary>
        /// <exception cref="InvalidOperationException"></exception>
        public void Start()
        {
            // MinValue stays in place when no status exists or reading it throws, so OnStart then
            // receives the earliest possible time.
            DateTimeOffset lastResetPasswortAdmin = DateTimeOffset.MinValue;
            try
            {
                var passwortStatusModel = _PasswortStatusService.Get();
                if (passwortStatusModel == null)
                {
                    _logger.LORVENIADebug("PasswordResetBusinessService.Start passwortStatusModel null");
                }
                else
                {
                    lastResetPasswortAdmin = passwortStatusModel.LastResetAdmin;
                    _logger.LORVENIADebug("PasswordResetBusinessService.Start LastResetAdmin '{0}'", passwortStatusModel.LastResetAdmin.ToString());
                }
            }
            catch (Exception ex)
            {
                // A failing status read is logged and does not prevent the worker from starting.
                _logger.LORVENIAError("PasswordResetBusinessService.Start", ex);
            }

            OnStart(lastResetPasswortAdmin);
            _logger.LORVENIADebug("PasswordResetBusinessService.Start _MaxMessageSended '{0}'", _MaxMessageSended.ToString());
        }

        /// <summary>
        /// Worker Service stoppen
        /// </summary>
        public void Stop()
        {
            OnStop();
        }

        /// <summary>
        /// Worker-Task
        /// </summary>
        protected override void WorkerBusinessTask()
        {
            if (_BusinessCTS.IsCancellationRequested)
            {
                _logger.LORVENIADebug("BusinessTask '{0}' CancellationRequested", _TypeName);
                return;
            }

            try
            {
                // Intervall-Timestamp gültig ?
                if (_ScheduleModel != null)
                {
                    // Scheduled runs pass forceSync and throwException as false, unlike the
                    // defaults of GetPasswordResetMessageFromDataHub, where throwException is
                    // true.
                    if (IsExecuteScheduledNow(_ScheduleModel, LastRun))
                    {
                        GetPasswordResetMessageFromDataHub($"Scheduler '{GetSchedulerName()}'", false, false);
                    }
                }
                else
                {
                    // Without a schedule, the task logs an error and waits 50000 in addition to
                    // the usual 1000 * 10 in the finally block, which slows the loop until a
                    // schedule exists.
                    _logger.LORVENIAError("BusinessTask '{0}' ScheduleModel is null", null, _TypeName);
                    WaitBusinessCTS(50000);
                }
            }
            finally
            {
                WaitBusinessCTS(1000 * 10);
            }
        }

        /// <summary>
        /// Passwort-Reset-Message aus DataHubMessage holen
        /// </summary>
        public EnumWorkerServiceResult GetPasswordResetMessageFromDataHub(string source, bool forceSync = false, bool throwException = true)
        {
            // Only NoHubMessageAvailable gets an extra log line here; every result is returned
            // unchanged to the caller.
            var result = GetMessage(source, forceSync, throwException);
            if (result == EnumWorkerServiceResult.NoHubMessageAvailable)
            {
                _logger.LORVENIAInfo("GetMessage Source '{0}'. Keine aktualisierte Message in DataHubs gefunden.", source);
            }

            return result;
        }

        /// <summary>
        /// Passwort-Reset-Message verarbeiten
        /// </summary>
        protected override EnumWorkerServiceResult ProcessMessage(DataHub.Service.NSwag.DataModel dataModel)
        {
            // A null model and empty or whitespace Data both end here as MessageUnprocessable, and
            // nothing is persisted for them.
            if (string.IsNullOrWhiteSpace(dataModel?.Data))
            {
                _logger.LORVENIAError("PasswordReset.ProcessMessage failed. dataModel null.");
                return EnumWorkerServiceResult.MessageUnprocessable;
            }

            try
            {
                // Deserialization failures, and any exception escaping the private ProcessMessage,
                // become RuntimeError through the catch below.
                var passwordResetModel = _DataHubMessageDeserializeHandler.Deserialize<PasswordResetMessageModel>(dataModel.Data, dataModel.Type);

                return ProcessMessage(passwordResetModel, dataModel.Sended);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("PasswordReset.ProcessMessage failed.", ex);
                return EnumWorkerServiceResult.RuntimeError;
            }
        }

        /// <summary>
        /// Passwort-Reset-Message verarbeiten
        /// </summary>
        protected override EnumWorkerServiceResult ProcessMessage(DataHub.Service.TService.NSwag.DataModel dataModel)
        {
            // Same handling as the other overload, for the TService DataModel type.
            if (string.IsNullOrWhiteSpace(dataModel?.Data))
            {
                _logger.LORVENIAError("PasswordReset.ProcessMessage failed. dataModel null.");
                return EnumWorkerServiceResult.MessageUnprocessable;
            }

            try
            {
                var passwordResetModel = _DataHubMessageDeserializeHandler.Deserialize<PasswordResetMessageModel>(dataModel.Data, dataModel.Type);

                return ProcessMessage(passwordResetModel, dataModel.Sended);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("PasswordReset.ProcessMessage failed.", ex);
                return EnumWorkerServiceResult.RuntimeError;
            }
        }

        /// <summary>
        /// Passwort-Reset durchziehen
        /// </summary>
        private EnumWorkerServiceResult ProcessMessage(PasswordResetMessageModel passwordResetModel, DateTimeOffset dataModelSended)
        {
            var result = EnumWorkerServiceResult.MessageUnprocessable;
            // Returns before the try, so a null payload neither advances _MaxMessageSended nor
            // writes a status.
            if (passwordResetModel == null)
            {
                _logger.LORVENIAError("PasswordReset.ProcessMessage failed. PasswordResetMessageModel null.");
                result = EnumWorkerServiceResult.MessageUnprocessable;
                return result;
            }

            _logger.LORVENIADebug("PasswordReset.ProcessMessage. Check LastSended '{0}' _MaxMessageSended '{1}'", dataModelSended.ToString(), _MaxMessageSended.ToString());
            // A message counts as new only if it was sent strictly later than _MaxMessageSended.
            // Example: with _MaxMessageSended at 10:00, a message sent at 10:00 is ignored and
            // reported as Succeeded, while one sent at 10:01 is processed.
            if (dataModelSended.CompareTo(_MaxMessageSended) <= 0)
            {
                result = EnumWorkerServiceResult.Succeeded;
                _logger.LORVENIADebug("PasswordReset.ProcessMessage. Ignore DataModel. Sended '{0}' _MaxMessageSended '{1}'", dataModelSended.ToString(), _MaxMessageSended.ToString());
                return result;
            }

            try
            {
                // The reset happens only after Authority and Jwt pass validation. A failed check
                // still advances _MaxMessageSended in the finally block, so the same message is
                // ignored on later runs.
                if (!_DataHubRequestMessageValidateHandler.Validate(passwordResetModel.Authority, passwordResetModel.Jwt, nameof(PasswordResetBusinessService)))
                {
                    _logger.LORVENIAError("PasswordReset.ProcessMessage failed. Request validation failed");
                    result = EnumWorkerServiceResult.MessageUnprocessable;
                    return result;
                }

                _logger.LORVENIADebug("PasswordResetBusinessService.ProcessMessage Jwt valid. Authority valid. reset password ...");

                // Admin credentials are reset, and test data is not restored.
                var resetAdminCredentials = true;
                var restoreTestdata = false;
                if (!_PasswordRepository.FactoryReset(restoreTestdata, resetAdminCredentials))
                {
                    result = EnumWorkerServiceResult.MessageUnprocessable;
                    return result;
                }

                _logger.LORVENIAInfo("PasswordResetBusinessService.ProcessMessage reset password succeeded. Request from '{0}'", passwordResetModel.Authority);

                result = EnumWorkerServiceResult.Succeeded;
                return result;
            }
            finally
            {
                // Runs for every outcome after the duplicate check. If Validate or FactoryReset
                // throws, result is still the initial MessageUnprocessable and that is what gets
                // persisted, while the calling overload's catch returns RuntimeError.
                _MaxMessageSended = dataModelSended;
                _PasswortStatusService.AddOrEdit(_MaxMessageSended, result);
            }
        }

        protected override string GetSchedulerName()
        {
            return EnumScheduleName.PasswordReset.ToString();
        }
    }
}
