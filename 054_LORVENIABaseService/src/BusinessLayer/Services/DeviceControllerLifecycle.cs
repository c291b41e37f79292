/*
 * Starts and stops the device controller under one lock, keeping the running controller service in
 * a field that marks whether the device is started. Start resolves the base and identity services,
 * clears old registrations, registers the TC and ZT controllers when the identity reports them
 * available, starts the system and only then stores the service. Stop flushes telemetry, stops and
 * unregisters the stored service, and always clears the field so Start can run again. Failures are
 * logged as fatal rather than thrown, except for a blank stop source.
 */
using System;
using System.Reflection;
using log4net;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.Businesslayer.Interfaces;
using Microsoft.ApplicationInsights;
using Unity;

namespace LORVENIA.Base.Service.Businesslayer.Services
{
    /// <summary>
    /// Manage Devicecontroller lifecycle
    /// </summary>
    public class DeviceControllerLifecycle : IDeviceControllerLifecycle
    {
        #region members
        private static readonly ILog _loggerService = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private readonly IUnityContainer _UnityContainer;
        private readonly TelemetryClient _TelemetryClient;
        /// <summary>
        /// Serialises Start and Stop, so a stop cannot interleave with a start in progress.
        /// </summary>
        private readonly Object _LifecycleLock = new Object();
        /// <summary>
        /// Null while stopped; set only after StartSystem returns, so a failed start leaves it null
        /// and Start can be retried.
        /// </summary>
        private IDevicecontrollerBaseService _DevicecontrollerService = null;
        #endregion members

        #region ctor
        public DeviceControllerLifecycle(IUnityContainer unityContainer, TelemetryClient telemetryClient)
        {
            _UnityContainer = unityContainer ?? throw new ArgumentNullException(nameof(unityContainer));
            _TelemetryClient = telemetryClient;
        }
        #endregion ctor

        #region methods
        public void Start()
        {
            System.Console.WriteLine("DeviceControllerLifecycle.Start ...");
            lock (_LifecycleLock)
            {
                try
                {
                    // A second Start while running throws here, but the catch below only logs it,
                    // so the caller sees no exception and the running service is kept.
                    if (_DevicecontrollerService != null)
                    {
                        throw new InvalidOperationException("Start. Devicecontroller already running");
                    }
                    _loggerService.LORVENIAInfo("============================ Start ==============================");
                    var devicecontrollerBaseService = _UnityContainer.Resolve<IDevicecontrollerBaseService>();
                    if (devicecontrollerBaseService == null)
                    {
                        throw new ArgumentNullException(nameof(devicecontrollerBaseService));
                    }
                    var deviceIdentityService = _UnityContainer.Resolve<IDeviceIdentityService>();
                    if (deviceIdentityService == null)
                    {
                        throw new ArgumentNullException(nameof(deviceIdentityService));
                    }
                    // Clears registrations left from an earlier run before registering anew; each
                    // register step catches its own errors, so a failing controller is left out
                    // and the system still starts.
                    devicecontrollerBaseService.UnregisterAll();
                    this.OnStartRegisterTC(devicecontrollerBaseService, deviceIdentityService);
                    this.OnStartRegisterZT(devicecontrollerBaseService, deviceIdentityService);
                    devicecontrollerBaseService.StartSystem();
                    this._DevicecontrollerService = devicecontrollerBaseService;
                    System.Console.WriteLine("DeviceControllerLifecycle.Start finished");
                    _loggerService.LORVENIAInfo("Gerät ist gestartet");

                }
                catch (Exception ex)
                {
                    _loggerService.LORVENIAFatal("DeviceControllerLifecycle start failed", ex);
                    System.Console.WriteLine("DeviceControllerLifecycle start FAILED: " + ex?.ToString());
                }
            }
        }
        public void Stop(string source)
        {
            // This check is outside the lock and the try, so a blank source throws to the caller
            // and nothing is stopped.
            if (String.IsNullOrWhiteSpace(source))
            {
                throw new ArgumentNullException(nameof(source));
            }
            lock (_LifecycleLock)
            {
                try
                {
                    _loggerService.LORVENIAInfo("wird heruntergefahren ..");
                    // Telemetry is flushed before the system stops; a flush failure is swallowed
                    // inside the helper, so stopping goes on.
                    this.TelemetryClientFlush();
                    // The null-conditional calls make Stop on a never-started or already-stopped
                    // lifecycle do nothing beyond the flush and the logs.
                    this._DevicecontrollerService?.StopSystem(source);
                    this._DevicecontrollerService?.UnregisterAll();
                }
                catch (Exception ex)
                {
                    _loggerService.LORVENIAFatal("DeviceControllerLifecycle.Stop failed", ex);
                }
                finally
                {
                    // Cleared even when stopping throws, so the lifecycle never stays marked as
                    // running after Stop.
                    this._DevicecontrollerService = null;
                    _loggerService.LORVENIAInfo("DeviceControllerLifecycle.Stop completed ");

                }
            }
        }
        private void OnStartRegisterTC(
            IDevicecontrollerBaseService devicecontrollerBaseService, IDeviceIdentityService deviceIdentityService)
        {
            try
            {
                if (deviceIdentityService.IsTCAvailable())
                {
                    // Resolved and registered only when the identity service reports TC available;
                    // an exception is logged and Start proceeds without it.
                    var tuercontrollerStartService = _UnityContainer.Resolve<ITuercontrollerStartService>();
                    devicecontrollerBaseService.Register(tuercontrollerStartService);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DeviceControllerLifecycle.OnStartRegisterTC: " + ex?.ToString());
                _loggerService.LORVENIAFatal("OnStartRegisterTC", ex);
            }
        }
        /// <summary>
        /// The adapter type is chosen from the device type: Simulation and ZTSimulator select the
        /// simulator adapter and every other value selects the hardware adapter. It is written
        /// before the controller service is resolved and set up.
        /// </summary>
        private void OnStartRegisterZT(
            IDevicecontrollerBaseService devicecontrollerBaseService, IDeviceIdentityService deviceIdentityService)
        {
            try
            {
                // The model configuration is resolved before the availability check, so a resolve
                // failure skips ZT registration even when ZT would be available.
                var modelConfiguration = _UnityContainer.Resolve<IModelConfiguration>();
                if (modelConfiguration == null)
                {
                    throw new NullReferenceException(nameof(modelConfiguration));
                }
                if (deviceIdentityService.IsZTAvailable())
                {
                    DeviceIdentityModel deviceIdentityModel = deviceIdentityService.GetDeviceIdentity();
                    if (deviceIdentityModel.DeviceType.Equals(EnumDeviceIdentityDeviceTypes.Simulation.ToString())
                        || deviceIdentityModel.DeviceType.Equals(EnumDeviceIdentityDeviceTypes.ZTSimulator.ToString()))
                    {
                        modelConfiguration.ZT.ZTHAL_Type = "LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Simulator.Adapter.HardwareAdapterSimulation, LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Simulator";
                    }
                    else
                    {
                        modelConfiguration.ZT.ZTHAL_Type = "LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Adapter.HardwareAdapterZT, LORVENIA.Zeiterfassungscontroller.HardwareAdapter";
                    }
                    // The platform name is set from the raw device type string, after the adapter
                    // type and before the service is resolved.
                    modelConfiguration.ZT.SetPlatformName(deviceIdentityModel.DeviceType);

                    var serviceZeiterfassung = _UnityContainer.Resolve<IZeiterfassungscontrollerService>();
                    // The service receives this lifecycle object itself during setup, before it is
                    // registered with the base service.
                    serviceZeiterfassung.Setup(this);

                    devicecontrollerBaseService.Register(serviceZeiterfassung);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DeviceControllerLifecycle.OnStartRegisterZT: " + ex?.ToString());
                _loggerService.LORVENIAFatal("OnStartRegisterZT", ex);
            }
        }
        private void TelemetryClientFlush()
        {
            try
            {
                // A null telemetry client skips the flush, since the constructor accepts null for
                // it.
                _TelemetryClient?.Flush();
            }
            catch (Exception ex)
            {
                Console.WriteLine("DeviceControllerLifecycle.TelemetryClientFlush: " + ex?.ToString());
                _loggerService.LORVENIAFatal("TelemetryClientFlush", ex);
            }
        }
        #endregion methods
    }
}
