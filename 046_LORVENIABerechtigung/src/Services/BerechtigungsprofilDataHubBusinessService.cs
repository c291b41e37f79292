/*
 * Synchronizes the permission profile from a data hub as a background worker built on
 * IdmBusinessBaseService. Start, Stop and SyncBerechtigungprofil hand straight over to the base
 * class, and WorkerBusinessTask runs a scheduled sync on each pass while a terminal controller is
 * available or the programming station is enabled. The two ProcessMessage overrides accept the
 * message models of two generated data hub clients and share a private overload that
 * base64-decodes the profile and passes it to IBerechtigungService.UpdateV2. Every outcome is
 * reported as an EnumWorkerServiceResult: empty or rejected data gives SyncDataEmpty, an exception
 * gives ServerError, and an accepted update gives Success.
 */
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Models;
using LORVENIA.Base.Service.BusinessLayer.Services.WorkerServices;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using log4net;
using AutoMapper;

namespace LORVENIA.Berechtigung.Services
{
    public class BerechtigungsprofilDataHubBusinessService : IdmBusinessBaseService, IBerechtigungsprofilDataHubBusinessService
    {
        readonly IBerechtigungService _BerechtigungService;

        /// <summary>
        /// Tells the base class which data hub message type this worker handles.
        /// </summary>
        protected override Type DataHubMessageType
        {
            get { return typeof(BerechtigungprofilModel); }
        }

        public BerechtigungsprofilDataHubBusinessService(IClientFactoryService clientFactoryService
                                                         , IMapper mapper
                                                         , ISystemInfoService systemInfoService
                                                         , IIdentityManagementService identityManagementService
                                                         , IBerechtigungService berechtigungService
                                                         , IScheduleService scheduleService
                                                         , IDeviceRegisterService deviceRegisterService
                                                         , IDeviceAuthenticationV2Service deviceAuthenticationService
                                                         , IDeviceIdentityService deviceIdentityService
                                                         , IDataHubBusinessService dataHubBusinessService
                                                         , IDataHubLatestMessageGetHandler dataHubLatestMessageGetHandler
                                                         , IDataHubMessageDeserializeHandler dataHubMessageDeserializeHandler)
            : base(clientFactoryService, mapper, systemInfoService, identityManagementService, scheduleService, deviceRegisterService, deviceAuthenticationService, deviceIdentityService, dataHubBusinessService, dataHubLatestMessageGetHandler, dataHubMessageDeserializeHandler)
        {
            _BerechtigungService = berechtigungService ?? throw new ArgumentNullException(nameof(berechtigungService));
        }

        public void Start()
        {
            base.OnStart(null);
        }
        public void Stop()
        {
            base.OnStop();
        }

        /// <summary>
        /// By default a sync does not force itself and lets exceptions propagate; the scheduled
        /// path below turns propagation off.
        /// </summary>
        public EnumWorkerServiceResult SyncBerechtigungprofil(string source, bool forceSync = false, bool throwException = true)
        {
            return base.SyncProfil(source, forceSync, throwException);
        }


        /// <summary>
        /// The cancellation check comes before the try, so a cancelled pass returns without the 10
        /// s wait in the finally block.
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
                // A sync is skipped only when both checks are false; if either is true it
                // proceeds. The return still runs the finally block, so a skipped pass also waits
                // 10 s.
                if (!_DeviceIdentityService.IsTCAvailable() && !_DeviceRegisterService.IsEnabledZTProgrammierstation())
                {
                    _logger.LORVENIADebug("BusinessTask '{0}' IsTCAvailable '{1}' or IsEnabledZTProgrammierstation '{2}'. Skip Sync-Berechtigungsprofil", _TypeName, _DeviceIdentityService.IsTCAvailable().ToString(), _DeviceRegisterService.IsEnabledZTProgrammierstation().ToString());
                    return;
                }

                if (_ScheduleModel != null)
                {
                    // The schedule decides, from LastRun, whether a sync is due on this pass; the
                    // call passes false for both forceSync and throwException.
                    if (IsExecuteScheduledNow(_ScheduleModel, LastRun))
                        SyncBerechtigungprofil($"Scheduler '{GetSchedulerName()}'", false, false);
                }
                else
                {
                    // With no schedule the pass waits 50000 ms here and then another 10000 ms in
                    // the finally block, about 60 s in total, against 10 s normally.
                    _logger.LORVENIAError("BusinessTask '{0}' ScheduleModel is null", null, _TypeName);
                    WaitBusinessCTS(50000);
                }
            }
            finally
            {
                WaitBusinessCTS(10000);
            }
        }


        /// <summary>
        /// This override and the next have the same body and differ only in the generated DataModel
        /// type. A null model or blank Data gives SyncDataEmpty. Any exception from deserializing,
        /// base64 decoding or UpdateV2 is logged as fatal and gives ServerError.
        /// </summary>
        protected override EnumWorkerServiceResult ProcessMessage(DataHub.Service.NSwag.DataModel dataModel)
        {
            if (string.IsNullOrWhiteSpace(dataModel?.Data))
            {
                _logger.LORVENIAError("SyncBerechtigungprofil failed. dataModel null.");
                return EnumWorkerServiceResult.SyncDataEmpty;
            }
            try
            {
                var berechtigungprofilModel = DeserializeJsonData<BerechtigungprofilModel>(dataModel.Data, dataModel.Type);
                return ProcessMessage(berechtigungprofilModel, dataModel.Sended);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("SyncBerechtigungprofil failed.", e);
            }
            return EnumWorkerServiceResult.ServerError;
        }
        protected override EnumWorkerServiceResult ProcessMessage(DataHub.Service.TService.NSwag.DataModel dataModel)
        {
            if (string.IsNullOrWhiteSpace(dataModel?.Data))
            {
                _logger.LORVENIAError("SyncBerechtigungprofil failed. dataModel null.");
                return EnumWorkerServiceResult.SyncDataEmpty;
            }
            try
            {
                var berechtigungprofilModel = DeserializeJsonData<BerechtigungprofilModel>(dataModel.Data, dataModel.Type);
                return ProcessMessage(berechtigungprofilModel, dataModel.Sended);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("SyncBerechtigungprofil failed.", e);
            }
            return EnumWorkerServiceResult.ServerError;
        }
        /// <summary>
        /// Returns SyncDataEmpty for a null model, blank Data, or an update that UpdateV2 rejects,
        /// and Success otherwise. The sent time and the signed flag of the message are passed on
        /// with the decoded bytes.
        /// </summary>
        private EnumWorkerServiceResult ProcessMessage(BerechtigungprofilModel? berechtigungprofilModel, DateTimeOffset dataModelSended)
        {
            if (berechtigungprofilModel == null)
            {
                _logger.LORVENIAError("SyncBerechtigungprofil failed. BerechtigungsprofilModel null.");
                return EnumWorkerServiceResult.SyncDataEmpty;
            }
            if (string.IsNullOrWhiteSpace(berechtigungprofilModel.Data))
            {
                _logger.LORVENIAError("SyncBerechtigungprofil failed. Berechtigungsprofil.Data empty.");
                return EnumWorkerServiceResult.SyncDataEmpty;
            }

            // A malformed base64 string throws FormatException here, which the calling override
            // turns into ServerError.
            byte[] berechtigungsprofilArray = Convert.FromBase64String(berechtigungprofilModel.Data);
            if (_BerechtigungService.UpdateV2(berechtigungsprofilArray, dataModelSended, berechtigungprofilModel.IsSignedData, false, false) == false)
                return EnumWorkerServiceResult.SyncDataEmpty;
            return EnumWorkerServiceResult.Success;
        }

        /// <summary>
        /// The scheduler name is the enum member's name as text.
        /// </summary>
        protected override string GetSchedulerName()
        {
            return EnumScheduleName.Berechtigungsprofil.ToString();
        }
    }
}
