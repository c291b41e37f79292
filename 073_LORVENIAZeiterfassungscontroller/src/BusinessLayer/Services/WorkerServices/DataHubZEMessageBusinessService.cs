/*
 * Takes time-recording profile messages from the DataHub and hands the decoded profile bytes to
 * the ZWM business service, either when the schedule says a sync is due or when a ProcessMessage
 * override receives a message. Start and Stop forward to the base class, and SyncZEProfil forwards
 * to the base SyncProfil. Message models from either of two generated client namespaces are
 * deserialized into ZeiterfassungsprofilModel, Base64-decoded and passed on with their send time.
 * Missing data or a rejected update gives Error, an exception gives Failed, and an accepted update
 * gives Success.
 */
using System;
using AutoMapper;
using RENBETIX.Extensions.ZEProfil.Abstracts.Models;
using LORVENIA.Base.Service.BusinessLayer.Services.WorkerServices;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using IDataHubMessageDeserializeHandler = LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.IDataHubMessageDeserializeHandler;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services.WorkerServices
{
    /// <summary>
    /// DataHub Message Service for ZEProfil Updates
    /// </summary>
    public class DataHubZEMessageBusinessService : IdmBusinessBaseService, IDataHubZEMessageBusinessService

    {
        #region - Member -
        /// <summary>
        /// Receives every decoded profile, and only the private ProcessMessage uses it. A null
        /// value is rejected at construction with ArgumentNullException.
        /// </summary>
        private readonly IZWMBusinessService _ZwmBusinessService;
        #endregion

        #region - Constructor -
        public DataHubZEMessageBusinessService(
            IClientFactoryService clientFactoryService,
            IMapper mapper,
            ISystemInfoService systemInfoService,
            IIdentityManagementService identityManagementService,
            IZWMBusinessService zWMBusinessService, 
            IScheduleService scheduleService, 
            IDeviceRegisterService deviceRegisterService,
            IDeviceAuthenticationV2Service deviceAuthenticationService,
            IDeviceIdentityService deviceIdentityService,
            IDataHubBusinessService dataHubBusinessService,
            IDataHubLatestMessageGetHandler dataHubLatestMessageGetHandler, 
            IDataHubMessageDeserializeHandler dataHubMessageDeserializeHandler) 
            : base(clientFactoryService, mapper, systemInfoService, identityManagementService, scheduleService, deviceRegisterService, deviceAuthenticationService, deviceIdentityService, dataHubBusinessService, dataHubLatestMessageGetHandler, dataHubMessageDeserializeHandler)
        {
            _ZwmBusinessService = zWMBusinessService ?? throw new ArgumentNullException(nameof(zWMBusinessService));
        }
        #endregion

        #region - Interface -

        #region - IDataHubZEMessageBusinessService Members -

        /// <inheritdoc/>
        public void Start()
        {
            OnStart();
        }

        /// <inheritdoc/>
        public void Stop()
        {
            OnStop();
        }

        /// <inheritdoc/>
        public EnumWorkerServiceResult SyncZEProfil(string source, bool forceSync = false, bool throwException = true)
        {
            // The scheduled path calls this with both flags false, while other callers get the
            // defaults: forceSync false and throwException true.
            return base.SyncProfil(source, forceSync, throwException);
        }
        #endregion

        #region - Overrides of WorkerBusinessBaseService -

        /// <inheritdoc/>
        protected override void WorkerBusinessTask()
        {
            // Returning here skips the try/finally below, so no 10000 wait is spent once
            // cancellation has been requested.
            if (_BusinessCTS.IsCancellationRequested)
            {
                _logger.LORVENIADebug("BusinessTask '{0}' CancellationRequested", _TypeName);
                return;
            }

            try
            {
                if (_ScheduleModel != null)
                {
                    // The sync runs only when the schedule model says a run is due relative to
                    // LastRun; otherwise this pass only waits in the finally block.
                    if (IsExecuteScheduledNow(_ScheduleModel, LastRun))
                    {
                        // The source label names the scheduler, for example "Scheduler
                        // 'SyncZEProfil'". throwException is passed as false.
                        SyncZEProfil($"Scheduler '{GetSchedulerName()}'", false, false);
                    }
                }
                else
                {
                    _logger.LORVENIAError($"BusinessTask '{_TypeName}' ScheduleModel is null");
                    // When the schedule model is missing, the finally block adds its own wait, so
                    // one pass waits twice: 50000, then 10000.
                    WaitBusinessCTS(50000);
                }
            }
            finally
            {
                // Runs after every pass, whether the sync ran, was skipped or threw, and so paces
                // repeated calls of this task.
                WaitBusinessCTS(10000);
            }
        }
        #endregion

        #region - overrides of DataHubMessageServiceBase -

        /// <inheritdoc/>
        protected override EnumWorkerServiceResult ProcessMessage(DataHub.Service.NSwag.DataModel dataModel)
        {
            // A null model and blank Data are both caught here. Either case returns Error before
            // any deserialization is attempted.
            if (string.IsNullOrWhiteSpace(dataModel?.Data))
            {
                _logger.LORVENIAError("SyncZEProfil failed. dataModel null.");
                return EnumWorkerServiceResult.Error;
            }

            try
            {
                // The payload type string is passed along with the JSON so the base deserializer
                // can use it.
                var zeiterfassungsprofilModel = DeserializeJsonData<ZeiterfassungsprofilModel>(dataModel.Data, dataModel.Type);
                return ProcessMessage(zeiterfassungsprofilModel, dataModel.Sended);
            }
            catch (Exception ex)
            {
                // Any exception from deserializing, from Base64 decoding or from the update is
                // logged here and becomes Failed rather than Error.
                _logger.LORVENIAFatal("SyncZEProfil failed.", ex);
            }

            return EnumWorkerServiceResult.Failed;
        }

        /// <inheritdoc/>
        protected override EnumWorkerServiceResult ProcessMessage(DataHub.Service.TService.NSwag.DataModel dataModel)
        {
            // Same handling as the overload above, for the DataModel type from the TService client
            // namespace.
            if (string.IsNullOrWhiteSpace(dataModel?.Data))
            {
                _logger.LORVENIAError("SyncZEProfil failed. dataModel null.");
                return EnumWorkerServiceResult.Error;
            }

            try
            {
                var zeiterfassungsprofilModel = DeserializeJsonData<ZeiterfassungsprofilModel>(dataModel.Data, dataModel.Type);
                return ProcessMessage(zeiterfassungsprofilModel, dataModel.Sended);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("SyncZEProfil failed.", ex);
            }

            return EnumWorkerServiceResult.Failed;
        }

        /// <summary>
        /// Both public overloads feed this method, so the checks and the update path are the same
        /// for either message source.
        /// </summary>
        private EnumWorkerServiceResult ProcessMessage(ZeiterfassungsprofilModel zeiterfassungsprofilModel, DateTimeOffset dataModelSended)
        {
            if (zeiterfassungsprofilModel == null)
            {
                _logger.LORVENIAError("SyncZEProfil failed. ZeiterfassungsprofilModel null.");
                return EnumWorkerServiceResult.Error;
            }

            if (String.IsNullOrWhiteSpace(zeiterfassungsprofilModel.Data))
            {
                _logger.LORVENIAError("SyncZEProfil failed. ZeiterfassungsprofilModel.Data empty.");
                return EnumWorkerServiceResult.Error;
            }

            // Data holds Base64 text. Invalid text throws FormatException, which the calling
            // overload turns into Failed.
            byte[] data = Convert.FromBase64String(zeiterfassungsprofilModel.Data);
            // The send time and the IsSignedData flag are passed through unchanged. A false return
            // from UpdateZEProfil maps to Error.
            if (!_ZwmBusinessService.UpdateZEProfil(data, dataModelSended, zeiterfassungsprofilModel.IsSignedData, false))
            {
                return EnumWorkerServiceResult.Error;
            }
            return EnumWorkerServiceResult.Success;
        }
        #endregion
        #endregion

        #region - Protected Override Functions -
        /// <summary>
        /// Tells the base class which payload type this service handles.
        /// </summary>
        protected override Type DataHubMessageType => typeof(ZeiterfassungsprofilModel);

        /// <inheritdoc/>
        protected override string GetSchedulerName()
        {
            // This name serves both as the schedule name returned to the base class and as part of
            // the source label built in WorkerBusinessTask.
            return EnumScheduleName.SyncZEProfil.ToString();
        }
        #endregion
    }
}
