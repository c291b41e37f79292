/*
 * Runs a normal door entrance with taster, sabotage, dauerfrei and an optional Desfire write
 * module, and holds most of it back while the EMA is scharf. SetEmaStatus turns the modules off or
 * on; only sabotage stays enabled while scharf. In ProcessEreignisEingabeIM, a PIN or a
 * transponder read within five seconds after a PIN is consumed without granting access. While
 * scharf, every identmedium event is consumed. Otherwise the base identmedium handling runs,
 * unless the write module is active. Alarms switch to AlarmRelaiseOnly while scharf, the only
 * alarm set that RaiseSendPortActionSet lets through besides EmaScharfSignalisieren.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System.Linq;
using LORVENIA.Tuercontroller.Service.EingangLayer.Interface;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    public class EingangAdapter_EMApassiv : EingangAdapterBase
    {
        /// <summary>
        /// Changed only by SetEmaStatus. It gates identmedium handling, alarm output and port
        /// action filtering.
        /// </summary>
        private bool _isEmaScharf = false;
        private DateTimeOffset _DateTimeLastEingabePIN { get; set; }
        private string _LastEnteredPIN { get; set; }

        protected override IEnumerable<IEingangAdapterModul> CreateModules()
        {
            List<IEingangAdapterModul> modules = new List<IEingangAdapterModul>();


            EingangMitTasterModul eingangMitTasterModul = new EingangMitTasterModul();
            modules.Add(eingangMitTasterModul);

            EingangMitEmaStatusModul eingangMitEmaStatusModul = new EingangMitEmaStatusModul();
            modules.Add(eingangMitEmaStatusModul);

            EingangMitSabotageModul eingangMitSabotageModul = new EingangMitSabotageModul();
            modules.Add(eingangMitSabotageModul);

            EingangMitDauerfreiModul eingangMitDauerfreiModul = new EingangMitDauerfreiModul();
            modules.Add(eingangMitDauerfreiModul);

            // The write module exists only when this flag is set, so later lookups for it can
            // return null.
            if (_IsTransponderschreibstationActive)
            {
                _EingangMitWriteDesfireDataModul = new EingangMitWriteDesfireDataModul();
                modules.Add(_EingangMitWriteDesfireDataModul);
            }

            return modules;
        }

        /// <summary>
        /// Modules are found by exact type and cast directly, so the taster, sabotage and dauerfrei
        /// modules must come from CreateModules. Only the write module is null-checked. When
        /// arming, sabotage is disabled with the rest and then enabled again after the flag is set.
        /// </summary>
        public override void SetEmaStatus(bool isEmaScharf)
        {
            if (isEmaScharf)
            {
                EingangMitDauerfreiModul mdm = (EingangMitDauerfreiModul)EingangAdapterModules.FirstOrDefault(m => m.GetType() == typeof(EingangMitDauerfreiModul));
                mdm.DisableModul();
                EingangMitSabotageModul msm = (EingangMitSabotageModul)EingangAdapterModules.FirstOrDefault(m => m.GetType() == typeof(EingangMitSabotageModul));
                msm.DisableModul();
                EingangMitTasterModul mtm = (EingangMitTasterModul)EingangAdapterModules.FirstOrDefault(m => m.GetType() == typeof(EingangMitTasterModul));
                mtm.DisableModul();
                EingangMitWriteDesfireDataModul mwdfdm = (EingangMitWriteDesfireDataModul)EingangAdapterModules.FirstOrDefault(m => m.GetType() == typeof(EingangMitWriteDesfireDataModul));

                if (mwdfdm != null)
                {
                    mwdfdm.DisableModul();
                }

                _isEmaScharf = true;
                msm.EnableModul();
            }
            else
            {
                _isEmaScharf = false;
                EingangMitDauerfreiModul mdm = (EingangMitDauerfreiModul)EingangAdapterModules.FirstOrDefault(m => m.GetType() == typeof(EingangMitDauerfreiModul));
                mdm.EnableModul();
                EingangMitSabotageModul msm = (EingangMitSabotageModul)EingangAdapterModules.FirstOrDefault(m => m.GetType() == typeof(EingangMitSabotageModul));
                msm.EnableModul();
                EingangMitTasterModul mtm = (EingangMitTasterModul)EingangAdapterModules.FirstOrDefault(m => m.GetType() == typeof(EingangMitTasterModul));
                mtm.EnableModul();
                EingangMitWriteDesfireDataModul mwdfdm = (EingangMitWriteDesfireDataModul)EingangAdapterModules.FirstOrDefault(m => m.GetType() == typeof(EingangMitWriteDesfireDataModul));

                if (mwdfdm != null)
                {
                    mwdfdm.EnableModul();
                }
            }
        }
        public override bool GetEmaStatus()
        {
            return _isEmaScharf;
        }

        /// <summary>
        /// Negation true switches the alarm set off. AlarmRelaiseOnly is used while scharf because
        /// Alarm would be dropped by the filter.
        /// </summary>
        public override void SendeAlarmAus(EreignisBaseModel ereignisModel = null)
        {
            if(_isEmaScharf)
            {
                RaiseSendPortActionSet(EnumPortAktionSet.AlarmRelaiseOnly, true);
            }
            else
            {
                RaiseSendPortActionSet(EnumPortAktionSet.Alarm, true);
            }

            if (_logger.IsDebugEnabled)
            {
                string addInfo = string.Empty;
                if (ereignisModel != null)
                {
                    addInfo = string.Format(" Ereignis an Adresse={0} PortNr={1}", ereignisModel.Adresse, ereignisModel.PortNr);
                }
                _logger.DebugFormat("Alarm aus Eingang '{0}'." + addInfo, EingangModel.Name);
            }
        }

        /// <summary>
        /// Same selection as SendeAlarmAus, but sent without negation so the alarm set is switched
        /// on.
        /// </summary>
        public override void SendeAlarmEin(EreignisBaseModel ereignisModel = null)
        {
            if(_isEmaScharf)
            {
                RaiseSendPortActionSet(EnumPortAktionSet.AlarmRelaiseOnly);
            }
            else
            {
                RaiseSendPortActionSet(EnumPortAktionSet.Alarm);
            }

            if (_logger.IsDebugEnabled)
            {
                string addInfo = string.Empty;
                if (ereignisModel != null)
                {
                    addInfo = string.Format(" Ereignis an Adresse={0} PortNr={1}", ereignisModel.Adresse, ereignisModel.PortNr);
                }
                _logger.DebugFormat("Alarm ein Eingang '{0}'." + addInfo, EingangModel.Name);
            }
        }

        /// <summary>
        /// The stop flag is reset on each call and set on every path that consumes the event.
        /// ProcessEreignisEingabeTransponder reads it.
        /// </summary>
        protected override void ProcessEreignisEingabeIM(EreignisIdentmediumModel ereignisModel, HardwareGeraeteModel hardwareGeraet)
        {
            _StopProcessingEreignis = false;
            // The PIN is only stored and the event consumed. No check or port action follows here.
            if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.EingabePIN)
            {
                _DateTimeLastEingabePIN = ereignisModel.EreignisZeit;
                _LastEnteredPIN = ereignisModel.IdentMedium;
                _StopProcessingEreignis = true;
                _logger.LORVENIADebug("EingangAdapterEMApassiv EingabePin. return LastPinTime {0}", _DateTimeLastEingabePIN.ToString());
                return;
            }
            else if ((ereignisModel.EreignisTyp == EnumPortEreignisTyp.EingabeIdentmedium) && _DateTimeLastEingabePIN.AddSeconds(5) >= ereignisModel.EreignisZeit)
            {
                // Moves the PIN time 10 s back so the same PIN cannot pair a second transponder.
                _DateTimeLastEingabePIN = _DateTimeLastEingabePIN.AddSeconds(-10);
                _StopProcessingEreignis = true;
                _logger.LORVENIADebug("EingangAdapterEMApassiv EingabeTransponder after Pin. return LastPinTime {0}", _DateTimeLastEingabePIN.ToString());
                return;
            }

            // While scharf, a plain transponder read is consumed and grants no access.
            if (_isEmaScharf)
            {
                _StopProcessingEreignis = true;
                _logger.LORVENIADebug("EingangAdapterEMApassiv EMA scharf.");
                return;
            }
            ProcessEreignisEingabeTransponder(ereignisModel, hardwareGeraet);
        }

        /// <summary>
        /// Checks the scharf state and the stop flag again before passing the event on.
        /// </summary>
        private void ProcessEreignisEingabeTransponder(EreignisIdentmediumModel ereignisModel, HardwareGeraeteModel hardwareGeraet)
        {
            if (_isEmaScharf)
            {
                _logger.LORVENIADebug("EingangAdapterEMApassiv EMA scharf.");
                return;
            }

            if (_StopProcessingEreignis)
            {
                _logger.LORVENIADebug("EingangAdapterEMApassiv StopProcessingEreignis = true");
                return;
            }

            // Base access handling runs only when no write module exists or it is disabled. Arming
            // disables it, and disarming enables it again.
            if (!(_EingangMitWriteDesfireDataModul != null && _EingangMitWriteDesfireDataModul.IsModulEnabled == true))
            {
                base.ProcessEreignisEingabeIM(ereignisModel, hardwareGeraet);
            }
        }
        public override event Action<EnumPortAktionSet, bool> SendPortActionSet;
        /// <summary>
        /// While scharf, only AlarmRelaiseOnly and EmaScharfSignalisieren are passed on. Every
        /// other set is dropped with a debug log.
        /// </summary>
        public override void RaiseSendPortActionSet(EnumPortAktionSet portAktionSetNr, bool portAktionenNegieren = false)
        {
            if(_isEmaScharf && !(portAktionSetNr == EnumPortAktionSet.AlarmRelaiseOnly ||
                                 portAktionSetNr == EnumPortAktionSet.EmaScharfSignalisieren))
            {
                if (_logger.IsDebugEnabled)
                    _logger.DebugFormat("EnumPortAktionSet: {0} ignoriert, da EMA scharf geschalten", portAktionSetNr.ToString());
                return;
            }
            if (_logger.IsDebugEnabled)
                _logger.DebugFormat("EnumPortAktionSet: {0} an handler uebergeben", portAktionSetNr.ToString());
            if (SendPortActionSet != null)
                SendPortActionSet(portAktionSetNr, portAktionenNegieren);
        }
    }
}
