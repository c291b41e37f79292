/*
 * Synchronises the permission profile from DataHub messages of type BerechtigungprofilModel into
 * the permission service, either when the worker schedule is due or on demand through
 * SyncBerechtigungprofil. Both paths go through the base class SyncProfil. The two public
 * ProcessMessage overrides accept the message models of two different DataHub clients, validate
 * and deserialize the payload, and meet in the private ProcessMessage. That method base64-decodes
 * the profile and passes it to UpdateV2. Outcomes map to Success, to Warning for missing data or a
 * rejected update, and to Error for exceptions.
 */
using LORVENIA.Base.Service.BusinessLayer.Services.WorkerServices;
using System;
using log4net;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using AutoMapper;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.WorkerServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services.WorkerServices
{
    public class DataHubZKMessageBusinessService : IdmBusinessBaseService, IDataHubZKMessageBusinessService
    {
        private readonly IBerechtigungService _BerechtigungService;

        /// <summary>
        /// Tells the base class which DataHub message type this worker handles, and it is the same
        /// model type that the ProcessMessage overrides deserialize.
        /// </summary>
        protected override Type DataHubMessageType => typeof(BerechtigungprofilModel);

        public DataHubZKMessageBusinessService(
                    IClientFactoryService clientFactoryService,
                    IMapper mapper,
                    ISystemInfoService systemInfoService,
                    IIdentityManagementService identityManagementService,
                    IBerechtigungService berechtigungService,
                    IScheduleService scheduleService,
                    IDeviceRegisterService deviceRegisterService,
                    IDeviceAuthenticationV2Service deviceAuthenticationService,
                    IDeviceIdentityService deviceIdentityService,
                    IDataHubBusinessService dataHubBusinessService,
                    IDataHubLatestMessageGetHandler dataHubLatestMessageGetHandler,
                    IDataHubMessageDeserializeHandler dataHubMessageDeserializeHandler
                    )
            : base(
                clientFactoryService,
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
            _BerechtigungService = berechtigungService ?? throw new ArgumentNullException(nameof(berechtigungService));
        }

        /// <summary>
        /// Start and Stop only forward to the base class lifecycle methods.
        /// </summary>
        public void Start()
        {
            OnStart();
        }

        public void Stop()
        {
            OnStop();
        }

        /// <summary>
        /// External callers get throwException true by default, while the scheduled run in
        /// WorkerBusinessTask passes false.
        /// </summary>
        public EnumWorkerServiceResult SyncBerechtigungprofil(string source, bool forceSync = false, bool throwException = true)
        {
            return SyncProfil(source, forceSync, throwException);
        }

        protected override void WorkerBusinessTask()
        {
            // This return happens before the try block, so the finally wait is skipped and a
            // cancelled worker returns immediately.
            if (_BusinessCTS.IsCancellationRequested)
            {
                _logger.LORVENIADebug($"BusinessTask '{_TypeName}' CancellationRequested");
                return;
            }

            try
            {
                if (_ScheduleModel != null)
                {
                    if (IsExecuteScheduledNow(_ScheduleModel, LastRun))
                    {
                        // throwException is false here so that one failing scheduled run does not
                        // break the loop. After this return, the finally block still waits 10 s.
                        SyncBerechtigungprofil($"Scheduler '{GetSchedulerName()}'", false, false);
                        return;
                    }
                }
                else
                {
                    _logger.LORVENIAError($"BusinessTask '{_TypeName}' ScheduleModel is null");
                    // Without a schedule the task waits 50 s here plus 10 s in finally, so while
                    // not cancelled this error is logged roughly once a minute.
                    WaitBusinessCTS(50000); // 50s
                }
            }
            finally
            {
                // Runs after every pass through the try, including a due run that returned early,
                // which limits the loop to one schedule check per 10 s.
                WaitBusinessCTS(10000); // 10s
            }
        }

        /// <summary>
        /// An empty or whitespace payload, or a null model, counts as Warning. Only an exception
        /// during deserialization or processing yields Error.
        /// </summary>
        protected override EnumWorkerServiceResult ProcessMessage(DataHub.Service.NSwag.DataModel dataModel)
        {
            if (string.IsNullOrWhiteSpace(dataModel?.Data))
            {
                _logger.LORVENIAError($"SyncBerechtigungprofil failed. dataModel null.");

                return EnumWorkerServiceResult.Warning;
            }

            try
            {
                var berechtigungprofilModel = DeserializeJsonData<BerechtigungprofilModel>(dataModel.Data, dataModel.Type);
                return ProcessMessage(berechtigungprofilModel, dataModel.Sended);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"SyncBerechtigungprofil failed.", ex);
            }

            return EnumWorkerServiceResult.Error;
        }

        /// <summary>
        /// Same handling as the overload above, for the message model of the other DataHub client.
        /// </summary>
        protected override EnumWorkerServiceResult ProcessMessage(DataHub.Service.TService.NSwag.DataModel dataModel)
        {
            if (string.IsNullOrWhiteSpace(dataModel?.Data))
            {
                _logger.LORVENIAError($"SyncBerechtigungprofil failed. dataModel null.");

                return EnumWorkerServiceResult.Warning;
            }

            try
            {
                var berechtigungprofilModel = DeserializeJsonData<BerechtigungprofilModel>(dataModel.Data, dataModel.Type);
                return ProcessMessage(berechtigungprofilModel, dataModel.Sended);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"SyncBerechtigungprofil failed.", ex);
            }

            return EnumWorkerServiceResult.Error;
        }

        /// <summary>
        /// Shared by both overloads. dataModelSended is the send time of the DataHub message and is
        /// passed through to UpdateV2.
        /// </summary>
        private EnumWorkerServiceResult ProcessMessage(BerechtigungprofilModel berechtigungprofilModel, DateTimeOffset dataModelSended)
        {
            if (berechtigungprofilModel == null)
            {
                _logger.LORVENIAError($"SyncBerechtigungprofil failed. BerechtigungsprofilModel null.");

                return EnumWorkerServiceResult.Warning;
            }

            if (string.IsNullOrWhiteSpace(berechtigungprofilModel.Data))
            {
                _logger.LORVENIAError($"SyncBerechtigungprofil failed. Berechtigungsprofil.Data empty.");

                return EnumWorkerServiceResult.Warning;
            }

            // Data holds base64 text, so "QUJD" becomes the three bytes 0x41 0x42 0x43. Invalid
            // base64 throws FormatException, which the calling overload catches and reports as
            // Error.
            var profildata = Convert.FromBase64String(berechtigungprofilModel.Data);

            // A false result from the permission service is reported as Warning, not Error.
            var result = _BerechtigungService.UpdateV2(profildata, dataModelSended, true, false, false);
            if (!result)
            {
                return EnumWorkerServiceResult.Warning;
            }

            return EnumWorkerServiceResult.Success;
        }

        protected override string GetSchedulerName()
        {
            // nameof yields the identifier text "EU_SMARTNET_SYNCPROFILE", which also appears in
            // the source label of scheduled syncs.
            return nameof(EnumScheduleName.EU_SMARTNET_SYNCPROFILE).ToString();
        }
    }
}
