/*
 * Abstract base for device controllers. It keeps the injected cleanup, script and notification
 * services for subclasses, and its Start and Stop methods wrap the abstract OnStart and OnStop
 * hooks with log entries. Start refuses to run when IsRunning already reports true, while Stop
 * calls OnStop without any check. Configuration, information and hardware access are left entirely
 * to subclasses.
 */
using System;

using log4net;
using System.Reflection;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;

using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public abstract class DevicecontrollerService : 
        IDevicecontrollerService
    {
        /// <summary>
        /// Unlike _SysScriptService, this field and _NotificationHubClientService are not readonly,
        /// so subclasses can reassign them.
        /// </summary>
        protected ICleanupService _CleanupService;

        protected readonly ISysScriptService _SysScriptService;

        protected INotificationHubClientService _NotificationHubClientService;

        /// <summary>
        /// Static, so one logger is shared by the base and every subclass.
        /// </summary>
        protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);


        /// <summary>
        /// Start uses this as its guard, so subclasses must report true once OnStart has succeeded.
        /// </summary>
        public abstract bool IsRunning();

        protected abstract void OnStart();
        protected abstract void OnStop();

        /// <summary>
        /// Generic accessors keyed by enum; how T must match the chosen enum value is decided by
        /// each subclass.
        /// </summary>
        public abstract bool SetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum, T konfigurationModel);
        public abstract T GetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum);
        public abstract T GetInformation<T>(InformationTypeEnum informationTypeEnum);

        public abstract bool SetHardwareDeviceParameter(HardwareDeviceParameterModel hardwareDeviceParameterModel);
        public abstract HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices();



        /// <summary>
        /// Throws ArgumentNullException for any null service, so subclasses can use these fields
        /// without null checks.
        /// </summary>
        public DevicecontrollerService(
            ICleanupService cleanupService,
            ISysScriptService sysScriptService,
            INotificationHubClientService notificationHubClientService
            )
        {
            _CleanupService = cleanupService ?? throw new ArgumentNullException(nameof(cleanupService));

            _SysScriptService = sysScriptService ?? throw new ArgumentNullException(nameof(sysScriptService));

            _NotificationHubClientService = notificationHubClientService ?? throw new ArgumentNullException(nameof(notificationHubClientService));
        }


        /// <summary>
        /// Throws before logging when already running. An exception from OnStart propagates and
        /// skips the second log entry.
        /// </summary>
        public void Start()
        {
            if (IsRunning())
            {
                throw new InvalidOperationException("Start DevicecontrollerService already running");
            }

            _logger.LORVENIAInfo("Starte {0} ...",  this.GetType().Name);

            OnStart();

            _logger.LORVENIAInfo("Start {0} gestartet", this.GetType().Name);
        }

        /// <summary>
        /// Has no running check, so OnStop must tolerate being called when the controller is not
        /// running.
        /// </summary>
        public void Stop()
        {
            _logger.LORVENIAInfo("Stop {0} ...", this.GetType().Name);

            OnStop();

            _logger.LORVENIAInfo("Stop {0} gestoppt", this.GetType().Name);
        }
    }
}
