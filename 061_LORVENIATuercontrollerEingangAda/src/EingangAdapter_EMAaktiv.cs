/*
 * Controls the EMA scharf state of an entrance from its reader: a PIN followed within five seconds
 * by an identmedium starts a combined authorization check. If the check succeeds, the EMA is
 * toggled through the EmaScharfSchalten port action set. ProcessEreignisEingabeIM stores the PIN
 * and pairs it with the transponder, then hands the pair to
 * ProcessEreignisEingabePinPlusTransponder, which sends every port action through
 * RaiseSendPortActionSet. The scharf flag and IsMeldeLinieClosed are only set from outside this
 * class, through SetEmaStatus and the property setter. GetEingangPortAktionen is separate from
 * event handling and maps port action definitions to module ports when the entrance is configured.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LORVENIA.Tuercontroller.Service.EingangLayer.Interface;
using BerechtigungsPruefungResult = LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models.BerechtigungsPruefungResult;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    public class EingangAdapter_EMAaktiv : EingangAdapterBase
    {
        /// <summary>
        /// Changed only by SetEmaStatus. Sending EmaScharfSchalten does not flip it here, so the
        /// new state must be reported back through SetEmaStatus.
        /// </summary>
        private bool _isEmaScharf = false;
        /// <summary>
        /// Defaults to DateTimeOffset.MinValue, so an identmedium read before any PIN falls outside
        /// the five-second window.
        /// </summary>
        private DateTimeOffset _DateTimeLastEingabePIN { get; set; }
        /// <summary>
        /// Kept from the PIN event and passed together with the following transponder to the
        /// combined authorization check.
        /// </summary>
        private string _LastEnteredPIN { get; set; }

        /// <summary>
        /// Must be true for arming to be accepted. Disarming does not look at it.
        /// </summary>
        public bool IsMeldeLinieClosed { get; set; }


        /// <summary>
        /// Only EMA status and Meldelinie modules are created, so this entrance has no taster,
        /// sabotage or dauerfrei handling.
        /// </summary>
        protected override IEnumerable<IEingangAdapterModul> CreateModules()
        {
            List<IEingangAdapterModul> modules = new List<IEingangAdapterModul>();

            EingangMitEmaStatusModul eingangMitEmaStatusModul = new EingangMitEmaStatusModul();
            modules.Add(eingangMitEmaStatusModul);
            EingangMitEmaMeldelinieModul eingangMitEmaMeldelinieModul = new EingangMitEmaMeldelinieModul();
            modules.Add(eingangMitEmaMeldelinieModul);

            return modules;
        }

        public override void SetEmaStatus(bool isEmaScharf)
        {
            _isEmaScharf = isEmaScharf;
        }
        public override bool GetEmaStatus()
        {
            return _isEmaScharf;
        }

        /// <summary>
        /// Does not call the base handling, so an identmedium never grants access here. Only PIN
        /// events, and identmedium events inside the PIN window, have any effect. All other events
        /// are dropped.
        /// </summary>
        protected override void ProcessEreignisEingabeIM(EreignisIdentmediumModel ereignisModel, HardwareGeraeteModel hardwareGeraet)
        {
            if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.EingabePIN)
            {
                _DateTimeLastEingabePIN = ereignisModel.EreignisZeit;
                _LastEnteredPIN = ereignisModel.IdentMedium;

                if (_logger.IsDebugEnabled)
                {
                    _logger.DebugFormat("EingabePin an Eingang '{0}' mit pin an Leser '{1} ({2}.{3})'", EingangModel.Name, hardwareGeraet.Geraet.Name, ereignisModel.Adresse, ereignisModel.PortNr);
                }

                // Rejects at PIN time when arming is impossible, but the PIN is still stored. A
                // transponder that follows still runs the check, and if it is authorized it ends
                // in the error log of the unscharf branch.
                if(!_isEmaScharf && !IsMeldeLinieClosed)
                {
                    _logger.LORVENIAInfo("Keine Scharfschaltung moeglich ..., EMA Meldelinie nicht geschlossen an Eingang '{0}' mit Pin an Leser '{1} ({2}.{3})'", EingangModel.Name, hardwareGeraet.Geraet.Name, ereignisModel.Adresse, ereignisModel.PortNr.ToString());

                    RaiseSendPortActionSet(EnumPortAktionSet.ZutrittVerweigert);
                    string logMessage = string.Format("Scharfschaltung nicht moeglich, EMA Meldelinie nicht geschlossen. Adresse={0} PortNr={1} Eingang '{2}'", ereignisModel.Adresse, ereignisModel.PortNr, EingangModel.Name);
                    AddEreignisLog(ereignisModel, EreignisTypeEnum.ZutrittLeserVerweigert, logMessage);
                }
            }
            else if ((ereignisModel.EreignisTyp == EnumPortEreignisTyp.EingabeIdentmedium) && _DateTimeLastEingabePIN.AddSeconds(5) >= ereignisModel.EreignisZeit)
            {
                // Moving the PIN time 10 s back puts the window end 5 s before the PIN. This stops
                // a second transponder read inside the same window from reusing the PIN.
                _DateTimeLastEingabePIN = _DateTimeLastEingabePIN.AddSeconds(-10);
                ProcessEreignisEingabePinPlusTransponder(ereignisModel, hardwareGeraet);
            }
        }

        /// <summary>
        /// The authorization service decides from the global entrance token, transponder, PIN,
        /// event type and time. The result's person id is attached to each event log entry written
        /// here.
        /// </summary>
        private void ProcessEreignisEingabePinPlusTransponder(EreignisIdentmediumModel ereignisModel, HardwareGeraeteModel hardwareGeraet)
        {
            BerechtigungsPruefungResult berechtigungsPruefungResult = BerechtigungsService.PruefeBerechtigungPinPlusTransponder(EingangModel.RefTokenGlobalEingang, ereignisModel.IdentMedium,
                _LastEnteredPIN, ereignisModel.EreignisTyp, ereignisModel.EreignisZeit);


            if (!berechtigungsPruefungResult.IsBerechtigt)
            {
                _logger.LORVENIAInfo("Eingabe Pin+Transponder nicht berechtigt fuer EMA-Schaltung an Eingang '{0}' mit Pin + Transponder '{1}' an Leser '{2} ({3}.{4})'.Grund: {5}", EingangModel.Name, ereignisModel.IdentMediumMasked, hardwareGeraet.Geraet.Name, ereignisModel.Adresse, ereignisModel.PortNr.ToString(), berechtigungsPruefungResult.Message);

                RaiseSendPortActionSet(EnumPortAktionSet.ZutrittVerweigert);
                string logMessage = string.Format("EMA-Schaltung nicht moeglich, Eingabe Pin+Transponder nicht berechtigt fuer EMA-Schaltung. Adresse={0} PortNr={1} Eingang '{2}'", ereignisModel.Adresse, ereignisModel.PortNr, EingangModel.Name);
                AddEreignisLog(ereignisModel, EreignisTypeEnum.ZutrittLeserVerweigert, logMessage, berechtigungsPruefungResult.RefId_GlobalPerson);

                // The denial signal is let through even while scharf. After a 250 ms pause, which
                // blocks the calling thread, the scharf indication is sent again.
                if(_isEmaScharf)
                {
                    Thread.Sleep(250);
                    RaiseSendPortActionSet(EnumPortAktionSet.EmaScharfSignalisieren);
                }
            }
            else
            {
                // The same action set switches both ways: it is sent plain when scharf (logged as
                // unscharf) and with portAktionenNegieren true when arming.
                if (_isEmaScharf)
                {
                    RaiseSendPortActionSet(EnumPortAktionSet.EmaScharfSchalten);
                    _logger.LORVENIAInfo("EMA unscharf geschalten an Eingang '{0}' mit Transponder '{1}' an Leser '{2} ({3}.{4})'", EingangModel.Name, ereignisModel.IdentMediumMasked, hardwareGeraet.Geraet.Name, ereignisModel.Adresse, ereignisModel.PortNr.ToString());
                    string logMessage = string.Format("EMA durch Transponder unscharf geschalten. Adresse={0} PortNr={1} Eingang '{2}'", ereignisModel.Adresse, ereignisModel.PortNr, EingangModel.Name);
                    AddEreignisLog(ereignisModel, EreignisTypeEnum.EMAunscharfDurchTransponder, logMessage, berechtigungsPruefungResult.RefId_GlobalPerson);
                }
                else
                {
                    if (IsMeldeLinieClosed)
                    {
                        RaiseSendPortActionSet(EnumPortAktionSet.EmaScharfSchalten, true);
                        _logger.LORVENIAInfo("EMA scharf geschalten an Eingang '{0}' mit Transponder '{1}' an Leser '{2} ({3}.{4})'", EingangModel.Name, ereignisModel.IdentMediumMasked, hardwareGeraet.Geraet.Name, ereignisModel.Adresse, ereignisModel.PortNr.ToString());
                        string logMessage = string.Format("EMA durch Transponder scharf geschalten. Adresse={0} PortNr={1} Eingang '{2}'", ereignisModel.Adresse, ereignisModel.PortNr, EingangModel.Name);
                        AddEreignisLog(ereignisModel, EreignisTypeEnum.EMAscharfDurchTransponder, logMessage, berechtigungsPruefungResult.RefId_GlobalPerson);
                    }
                    else
                    {
                        // No port action and no event log entry are produced here. The user only
                        // gets the rejection already sent at PIN time.
                        _logger.LORVENIAError("Keine Scharfschaltung moeglich, EMA Meldelinie nicht geschlossen an Eingang '{0}' mit Transponder '{1}' an Leser '{2} ({3}.{4})'", null, EingangModel.Name, ereignisModel.IdentMediumMasked, hardwareGeraet.Geraet.Name, ereignisModel.Adresse, ereignisModel.PortNr.ToString());
                    }
                }
            }
        }
        public override event Action<EnumPortAktionSet, bool> SendPortActionSet;
        /// <summary>
        /// While scharf, only EmaScharfSchalten, ZutrittVerweigert and EmaScharfSignalisieren reach
        /// the handler. Every other action set is logged as ignored and dropped, whatever the
        /// caller is.
        /// </summary>
        public override void RaiseSendPortActionSet(EnumPortAktionSet portAktionSetNr, bool portAktionenNegieren = false)
        {
            if(_isEmaScharf && !(portAktionSetNr == EnumPortAktionSet.EmaScharfSchalten  ||
                                      portAktionSetNr == EnumPortAktionSet.ZutrittVerweigert ||
                                      portAktionSetNr == EnumPortAktionSet.EmaScharfSignalisieren))
            {
                _logger.LORVENIADebug("EnumPortAktionSet: {0} ignoriert, da EMA scharf geschalten", portAktionSetNr.ToString());
                return;
            }
            _logger.LORVENIADebug("EnumPortAktionSet: {0} an handler uebergeben", portAktionSetNr.ToString());
            // With no subscriber, the action set is logged as handed over but goes nowhere.
            if (SendPortActionSet != null)
            {
                SendPortActionSet(portAktionSetNr, portAktionenNegieren);
            }
        }

        /// <summary>
        /// Only definitions with AutomappingAnzahl of at least 1 are mapped. Module port actions
        /// must match both the port action definition id and modulAktionTyp.
        /// </summary>
        public override List<EingangPortAktionModel> GetEingangPortAktionen(EingangModel newEingangModel, EingangDefinition eingangDefinition, GeraeteModel geraeteModel, ModulPortAktionDefinition[] modulPortAktionDefs, int modulAktionTyp, EingangPortAktionErweitertModel[] eingangPortAktionErweitertEntries = null)
        {
            EingangPortAktionDefinition[] eingangPortAktionMitAutomappingAnzahl = eingangDefinition.EingangPortaktionDefinitionen.Where(p => p.AutomappingAnzahl >= 1).ToArray();
            List<EingangPortAktionModel> newEpas = new List<EingangPortAktionModel>();

            foreach (EingangPortAktionDefinition epaDefinition in eingangPortAktionMitAutomappingAnzahl)
            {
                ModulPortAktionDefinition[] foundMpas = modulPortAktionDefs.Where(p => p.RefIdPortAktionDefinition == epaDefinition.RefIdPortAktionDefinition && p.ModulAktionTyp == modulAktionTyp).ToArray();

                switch (epaDefinition.RefNrPortAktionDefinition)
                {
                    // EMA status is bound to module port 21 and Meldelinie to port 24. For these
                    // two, AutomappingAnzahl does not limit the count.
                    case EnumPortAktionTyp.UeberwacheEmaStatus:
                        foundMpas = foundMpas.Where(f => f.RefPortNrModulPortDefinition == 21 && f.RefNrPortAktionDefinition == EnumPortAktionTyp.UeberwacheEmaStatus).ToArray();
                        break;
                    case EnumPortAktionTyp.UeberwacheEmaMeldelinie:
                        foundMpas = foundMpas.Where(f => f.RefPortNrModulPortDefinition == 24 && f.RefNrPortAktionDefinition == EnumPortAktionTyp.UeberwacheEmaMeldelinie).ToArray();
                        break;
                    default:
                        // Other actions take the lowest port numbers first. For example,
                        // AutomappingAnzahl 2 with ports 5, 3 and 8 maps ports 3 and 5.
                        foundMpas = foundMpas.OrderBy(m => m.RefPortNrModulPortDefinition).Take(epaDefinition.AutomappingAnzahl).ToArray();
                        break;
                }

                foreach (ModulPortAktionDefinition dm in foundMpas)
                {
                    newEpas.Add(CreateEpaEntryForMpaDefinitionEntry(geraeteModel.Id, newEingangModel, dm, epaDefinition));
                }
            }

            return newEpas;
        }
    }
}
