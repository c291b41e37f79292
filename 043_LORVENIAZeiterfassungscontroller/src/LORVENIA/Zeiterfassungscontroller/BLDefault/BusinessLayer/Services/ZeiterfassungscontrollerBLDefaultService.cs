/*
 * Starts and stops the time-recording terminal program and adds a few thin wrappers over the
 * inherited base service. Start first registers the QML forms and then calls base.OnStart with the
 * adapter, the configuration services and the ConfirmErrorQMLForm instance. It then shows
 * BootDataQMLForm, applies style, keyboard and touch scaling, and shows BootQMLForm. Next it saves
 * and deletes a throwaway booking, and finally resets the hardware. Any failure in that sequence
 * is logged, triggers Stop and is rethrown wrapped. SetBusy mirrors the busy flag into a page
 * property, and two explicit interface members forward to the inherited implementations.
 */
using AutoMapper;
using RENBETIX.Extensions.ZW.Abstracts.Enums;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using LORVENIA.Zeiterfassungscontroller.Service.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.UILayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using System;
using System.Collections.Generic;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;
using Newtonsoft.Json;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Services
{
    /// <summary>
    /// Holds no state of its own; everything it uses (_Configuration, _logger,
    /// _ZTEventDeleteHandler, form handling) comes from BusinessLayerBaseService.
    /// </summary>
    public class ZeiterfassungscontrollerBLDefaultService : BusinessLayerBaseService, IZeiterfassungscontrollerBLService
    {
        /// <summary>
        /// Every dependency is passed to the base constructor unchanged and in the same order;
        /// nothing is stored here.
        /// </summary>
        public ZeiterfassungscontrollerBLDefaultService(ISysScriptService sysScriptService,
            INetworkService netzwerkService,
            IZTEventAddHandler zTEventAddHandler,
            IZTEventGetHandler zTEventGetHandler,
            IZTEventDeleteHandler zTEventDeleteHandler,
            ITCEventAddHandler tCEventAddHandler,
            IEnrollFingerEventGetHandler enrollFingerEventGetHandler,
            IEnrollFingerEventAddHandler enrollFingerEventAddHandler,
            ITerminalStateService terminalStateService,
            IZWMBusinessService zwmBusinessService,
            IRebootService rebootService,
            IModelConfiguration configuration,
            IDeviceRegisterService deviceRegisterService,
            ISystemInfoService systemInfoService,
            IMapper mapper,
            IDataHubZEMessageBusinessService dataHubZEMessageBusinessService,
            ISprachausgabeService sprachausgabeService,
            IMobilfunkHardwareService mobilfunkHardwareService,
            IMobilfunkMccMncService mobilfunkMccMncService,
            IWirelessLanHardwareService wirelessLanHardwareService,
            IVpnService vpnService,
            IZeiterfassungscontrollerIconLibService iconLibService,
            ISystemService systemService,
            IWirelessLanService wirelessLanService,
            IBerechtigungService berechtigungService,
            IDordalixMifareDesfireService dordalixMifareDesfireService,
            ISystemconfigGetHandler systemconfigGetHandler,
            IZTCorporateIdentityLogoGetHandler zTCorporateIdentityLogoGetHandler,
            IUserInterfaceStyleParameterService userInterfaceStyleParameterService
  ) : base(sysScriptService, netzwerkService, zTEventAddHandler, zTEventGetHandler, zTEventDeleteHandler, tCEventAddHandler, enrollFingerEventGetHandler, enrollFingerEventAddHandler, terminalStateService, zwmBusinessService, rebootService, configuration, deviceRegisterService, systemInfoService, mapper, dataHubZEMessageBusinessService, sprachausgabeService, mobilfunkHardwareService, mobilfunkMccMncService, wirelessLanHardwareService, vpnService, iconLibService, systemService, wirelessLanService, berechtigungService, dordalixMifareDesfireService, systemconfigGetHandler, zTCorporateIdentityLogoGetHandler, userInterfaceStyleParameterService)
        {
        }

        /// <summary>
        /// /Startet das Programm
        /// </summary>
        public void Start(
            IHardwareAdapter halAdapter,
            IZTConfigurationBusinessService configurationBusinessService,
                      IDataHubEventBusinessService dataHubBusinessService)
        {
            // A single try covers form registration, base start, both ShowForm calls, OnFirstStart
            // and Reset, so any exception from these ends in the catch below.
            try
            {
                // The confirm-error form is kept in a local, despite its name, so that the same
                // instance is both registered and later handed to base.OnStart.
                QMLForm bootDataForm = new ConfirmErrorQMLForm(this, _Configuration);
                RegisterForm(bootDataForm);

                // Both forms that Start shows later, BootDataQMLForm and BootQMLForm, are among
                // those registered here, before any ShowForm call.
                RegisterForm(new BootQMLForm(this, _Configuration));
                RegisterForm(new BootDataQMLForm(this, _Configuration));
                RegisterForm(new HomeQMLForm(this, _Configuration));
                RegisterForm(new HomePinQMLForm(this, _Configuration));
                RegisterForm(new BookingQMLForm(this, _Configuration));
                RegisterForm(new BookingDoubleQuestionQMLForm(this, _Configuration));
                RegisterForm(new SysinfoIdentityQMLForm(this, _Configuration));
                RegisterForm(new SysinfoNetworkQMLForm(this, _Configuration));
                RegisterForm(new SysinfoNetworkWlanQMLForm(this, _Configuration));
                RegisterForm(new SysinfoMobilfunkQMLForm(this, _Configuration));
                RegisterForm(new SysinfoNetworkVpnQMLForm(this, _Configuration));
                RegisterForm(new SysinfoConfigurationQMLForm(this, _Configuration));
                RegisterForm(new SysinfoStateQMLForm(this, _Configuration));
                RegisterForm(new SysinfoTransponderQMLForm(this, _Configuration));
                RegisterForm(new EmployeeMessagesQMLForm(this, _Configuration));
                RegisterForm(new SelectListQMLForm(this, _Configuration));
                RegisterForm(new InputTextQMLForm(this, _Configuration));
                RegisterForm(new InputNumberQMLForm(this, _Configuration));
                RegisterForm(new ConfirmAccountInfoQMLForm(this, _Configuration));
                RegisterForm(new EnrollFingerprintQMLForm(this, _Configuration));
                RegisterForm(new EnrollFingerprintOTPQMLForm(this, _Configuration));
                RegisterForm(new InputPinQMLForm(this, _Configuration));

                _logger.LORVENIAInfo("ZeiterfassungscontrollerBLDefaultService.Start base.OnStart ...");
                // Runs after every form is registered and before any form is shown; it receives
                // the ConfirmErrorQMLForm instance as its last argument.
                base.OnStart(halAdapter, configurationBusinessService, dataHubBusinessService, bootDataForm);
                _logger.LORVENIADebug("ZeiterfassungscontrollerBLDefaultService.Start base.OnStart completed");

                _logger.LORVENIADebug("ZeiterfassungscontrollerBLDefaultService.Start ShowForm<BootDataQMLForm> ...");

                // A false result is turned into an exception, which the catch converts into Stop
                // plus a wrapped rethrow, so the later steps never run.
                if (ShowForm<BootDataQMLForm>() == false)
                    throw new Exception("Start - Fehler beim ShowForm<BootDataQMLForm>");

                _logger.LORVENIAInfo("ZeiterfassungscontrollerBLDefaultService.Start ShowForm<BootDataQMLForm> completed");

                _logger.LORVENIADebug("ZeiterfassungscontrollerBLDefaultService.Start SetUIStyle ...");
                // Style, keyboard and touch scaling are applied while BootDataQMLForm is showing
                // and before BootQMLForm is shown.
                SetUIStyle();

                _logger.LORVENIADebug("ZeiterfassungscontrollerBLDefaultService.Start SetKeyboardSettings ...");
                SetKeyboardSettings(true);

                _logger.LORVENIADebug("ZeiterfassungscontrollerBLDefaultService.Start SetScaleTouchLayout ...");
                SetScaleTouchLayout();

                _logger.LORVENIADebug("ZeiterfassungscontrollerBLDefaultService.Start ShowForm<BootQMLForm> ...");

                if (ShowForm<BootQMLForm>() == false)
                    throw new Exception("Start - Fehler beim ShowForm<BootQMLForm>");

                _logger.LORVENIAInfo("ZeiterfassungscontrollerBLDefaultService.Start ShowForm<BootQMLForm> completed");

                _logger.LORVENIADebug("ZeiterfassungscontrollerBLDefaultService.Start OnFirstStart ...");
                // OnFirstStart catches its own exceptions, so a failing test booking is only
                // logged and Start continues to Reset.
                OnFirstStart();
                _logger.LORVENIAInfo("ZeiterfassungscontrollerBLDefaultService.Start OnFirstStart completed");

                _logger.LORVENIADebug("ZeiterfassungscontrollerBLDefaultService.Start Reset ...");
                // Runs last; a null halAdapter throws ArgumentNullException here, which the catch
                // wraps like any other startup failure.
                Reset(halAdapter);
                _logger.LORVENIAInfo("ZeiterfassungscontrollerBLDefaultService.Start Reset completed");
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("ZeiterfassungscontrollerBLDefaultService.Start", ex);

                // base.OnStop runs before the exception leaves Start, even when the failure
                // happened before base.OnStart was reached.
                this.Stop();

                // The original exception is kept as InnerException of the rethrown one.
                throw new Exception("Start ZeiterfassungscontrollerBLDefaultService", ex);
            }
        }

        /// <summary>
        /// Stoppt das Programm
        /// </summary>
        public void Stop()
        {
            // Only delegates to base.OnStop; Start's catch also calls it.
            base.OnStop();
        }

        /// <summary>
        /// Keeps the base behaviour and additionally writes the flag to the current page under the
        /// property name given by the caller.
        /// </summary>
        public override void SetBusy(string busyIndicatorProperty, bool enable)
        {
            base.SetBusy(busyIndicatorProperty, enable);
            // The flag is sent as a string: SetBusy("busy", true) sets page property "busy" to
            // "true", and false sends "false".
            SetPageProperty(busyIndicatorProperty, enable ? "true" : "false");
        }

        /// <summary>
        /// setzt die Hw in den Ausgangszustand
        /// </summary>
        private void Reset(IHardwareAdapter halAdapter)
        {
            // Checked before any hardware call, so a null adapter leaves the hardware untouched.
            if (halAdapter == null)
                throw new ArgumentNullException(nameof(halAdapter));

            // The order is: adapter reset, then EnableBeep with 1 and
            // PortAktionTypesEnum.AktionTyp1, then the fingerprint sensor is switched on.
            halAdapter.Reset();
            EnableBeep(1, PortAktionTypesEnum.AktionTyp1);
            halAdapter.FingerprintSetSensorEnable(true);
        }

        /// <summary>
        /// Pushes one throwaway event through SaveBooking and deletes the saved record again,
        /// without letting a failure escape.
        /// </summary>
        private void OnFirstStart()
        {
            _logger.LORVENIADebug("ZeiterfassungscontrollerBLDefaultService.OnFirstStart ...");

            // The event is marked NonTerminal, IsDeleted true and EreignisType Keine. It carries
            // PersonToken "OnFirstStart", a fresh random employee Guid and a single placeholder
            // value.
            ZTEventModel model = new()
            {
                EventTime = DateTimeOffset.Now,
                BuchungType = BuchungsTypeEnum.NonTerminal,
                PersonToken = nameof(OnFirstStart),
                RefIdMitarbeiter = Guid.NewGuid(),
                IsDeleted = true,
                EreignisType = EnumPortEreignisTyp.Keine,
                EventValuesV2 = new List<ZTEventValueModel>
                {
                    new()
                    {
                        Value = "dummy",
                        BuchungValue = new ZTBuchungValueModel
                        {
                            Name = "dummy",
                            AnzeigeName = "dummy",
                            Sortierung = 0,
                            DefaultValue = "dummy"
                        },
                    }
                }
            };

            try
            {
                // SaveBooking may return null, in which case nothing is deleted.
                ZTEventModel eventModel = SaveBooking(model);

                if (eventModel != null)
                {
                    // Deletes by the Id of the model returned from SaveBooking, not of the input
                    // model, which never had an Id set here.
                    _ZTEventDeleteHandler.Delete(eventModel.Id);
                }
            }
            catch (Exception ex)
            {
                // Logged at fatal level but not rethrown, so Start proceeds regardless.
                _logger.LORVENIAFatal("ZeiterfassungscontrollerBLDefaultService.OnFirstStart", ex);
            }
        }

        /// <summary>
        /// Prüft, ob Mobilfunk-Hardware verfügbar ist
        /// </summary>
        bool IZeiterfassungscontrollerBLService.IsMobileHardwareAvailable()
        {
            // Explicit interface members cannot be called by simple name, so this resolves to the
            // inherited IsMobileHardwareAvailable rather than recursing.
            return IsMobileHardwareAvailable();
        }

        /// <summary>
        /// Trigger für das Setzen des UI-Styles
        /// </summary>
        void IZeiterfassungscontrollerBLService.SetUIStyle()
        {
            // Likewise calls the inherited SetUIStyle, the same method Start uses during startup,
            // not this explicit implementation.
            this.SetUIStyle();
        }
    }
}
