/*
 * Runs an elevator entrance: card events are checked with the permission service and, when
 * allowed, passed to TuerfreigebenEin. The only module, EingangMitDauerfreiModul, also writes the
 * shared Betriebsmodus. ProcessEreignisEingabeIM calls IsIdentMediumBerechtigt, logs the outcome,
 * calls TuerfreigebenEin only on success and then PruefeUndAlarmiere, but does nothing at all
 * while Betriebsmodus is Dauerfreigabe. GetEingangPortAktionen builds a device's port-action
 * mapping. For the two elevator relay action types it lets GetProperMpadForPortAktionTyp pick one
 * relay port. That choice depends on how many extended entries of the same device already use the
 * timed relay action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using LORVENIA.Tuercontroller.Service.EingangLayer.Interface;
using BerechtigungsPruefungResult = LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models.BerechtigungsPruefungResult;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    public class EingangAdapter_Fahrstuhl : EingangAdapterBase
    {
        public EingangAdapter_Fahrstuhl()
        {
            // Caps the relays per device at four, the same as the number of counts (0 to 3) that
            // GetProperMpadForPortAktionTyp turns into a port.
            _MaxAnzahlIoRelaisProGeraet = 4;
        }

        protected override IEnumerable<IEingangAdapterModul> CreateModules()
        {
            return new List<IEingangAdapterModul>
            {
                new EingangMitDauerfreiModul()
            };
        }

        protected override void ProcessEreignisEingabeIM(EreignisIdentmediumModel ereignisModel,
            HardwareGeraeteModel hardwareGeraet)
        {
            // While the entrance is in Dauerfreigabe a card read is dropped entirely: no
            // permission check, no log line and no PruefeUndAlarmiere call.
            if (Betriebsmodus != EnumBetriebsmodus.Dauerfreigabe)
            {
                var berechtigungsPruefungResult = IsIdentMediumBerechtigt(ereignisModel);
                // The masked card value only goes into the info messages when debug logging is on;
                // otherwise the placeholder gets an empty string, and the trailing space inside
                // the quotes keeps the text before "an" readable in both cases.
                var identMediumMasked = string.Empty;
                if (_logger.IsDebugEnabled)
                {
                    identMediumMasked = $"'{ereignisModel.IdentMediumMasked}' ";
                }

                // A null result, which IsIdentMediumBerechtigt returns when the check throws,
                // counts as denied through the == true comparison.
                if (berechtigungsPruefungResult?.IsBerechtigt == true)
                {
                    _logger.LORVENIAInfo("Zutritt frei Eingang '{0}' per Ausweis {1}an Leser '{2} ({3}.{4})'",
                        EingangModel.Name, identMediumMasked,
                        hardwareGeraet.Geraet.Name, ereignisModel.Adresse,
                        ereignisModel.PortNr.ToString());
                    TuerfreigebenEin(ereignisModel, EreignisTypeEnum.Zutritt_gueltig,
                        berechtigungsPruefungResult.Message, berechtigungsPruefungResult.RefId_GlobalPerson);
                }
                else
                {
                    _logger.LORVENIAInfo("Zutritt verweigern Eingang '{0}' fuer Ausweis {1}an Leser '{2} ({3}.{4})'",
                        EingangModel.Name,
                        identMediumMasked, hardwareGeraet.Geraet.Name, ereignisModel.Adresse,
                        ereignisModel.PortNr.ToString());
                }

                // Runs after both the granted and the denied branch.
                PruefeUndAlarmiere();
            }
        }

        public override BerechtigungsPruefungResult IsIdentMediumBerechtigt(EreignisIdentmediumModel ereignisModel)
        {
            // Stays null if PruefeBerechtigung throws, and that null is what the caller receives.
            BerechtigungsPruefungResult berechtigungsResult = null;
            try
            {
                berechtigungsResult = BerechtigungsService.PruefeBerechtigung(EingangModel.RefTokenGlobalEingang,
                    ereignisModel.IdentMedium,
                    ereignisModel.EreignisTyp, ereignisModel.EreignisZeit);

                if (_logger.IsDebugEnabled)
                {
                    _logger.DebugFormat(
                        "BerechtigungsPruefungInfo: {0}, RefIdGlobalEingang = {1}, identMediumKey = {2}, Zeit = {3}",
                        berechtigungsResult.Message, EingangModel.RefTokenGlobalEingang,
                        ereignisModel.IdentMediumMasked, ereignisModel.EreignisZeit);
                }

                // Denials are logged here at info level with the reason from the result; the
                // caller then logs its own denial line as well.
                if (!berechtigungsResult.IsBerechtigt)
                {
                    if (_logger.IsInfoEnabled)
                    {
                        _logger.InfoFormat(
                            "IdentmediumKey '{0}' an Eingang '{1}' nicht berechtigt, Ereigniszeit = {2}. Grund = '{3}'",
                            ereignisModel.IdentMediumMasked, EingangModel.Name, ereignisModel.EreignisZeit.ToString(),
                            berechtigungsResult.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the check or from the logging after it ends here: it is
                // logged as fatal and not rethrown, so the method returns null or, if the throw
                // came after the call, the result already obtained.
                if (_logger.IsFatalEnabled)
                {
                    _logger.FatalFormat(
                        "BerechtigungsPruefungung fuer RefIdGlobalEingang = {0}, identMediumKey = {1}, Zeit = {2}; {3}",
                        EingangModel.RefTokenGlobalEingang, ereignisModel.IdentMediumMasked,
                        ereignisModel.EreignisZeit, ex.ToString());
                }
            }

            return berechtigungsResult;
        }

        public override List<EingangPortAktionModel>? GetEingangPortAktionen(EingangModel newEingangModel,
            EingangDefinition eingangDefinition,
            GeraeteModel geraeteModel,
            ModulPortAktionDefinition[] modulPortAktionDefinitions,
            int modulAktionTyp,
            EingangPortAktionErweitertModel[]? eingangPortAktionErweitertEntries = null)
        {
            // Only definitions asking for at least one automatic mapping are used;
            // AutomappingAnzahl is also the take-count in the default branch below.
            var eingangPortAktionDefinitionen = eingangDefinition.EingangPortaktionDefinitionen
                .Where(p => p.AutomappingAnzahl >= 1).ToArray();

            // Prüfen ob überhaupt ein Bedien-Stelle-Body mit Tür-Controller verbunden ist
            var numberOfEntriesWhereIOBoxIsUsed = 0;
            // The entry count is only taken for module action type 0, when extended entries are
            // given and the device's definition number is 3; in every other case it stays 0, which
            // selects port 11.
            if (modulAktionTyp == 0 && eingangPortAktionErweitertEntries != null &&
                geraeteModel.RefNrGeraeteDefinition == 3)
            {
                // Counts extended entries on this same device that already use
                // FahrstuhlRelaisZeitdauerEinschalten; for example two such entries give 2, so the
                // next elevator relay mapping is placed on port 13.
                numberOfEntriesWhereIOBoxIsUsed =
                    eingangPortAktionErweitertEntries
                        .Where(epa =>
                            epa.RefIdGeraet == geraeteModel.Id &&
                            epa.RefNrPortAktionDefinition == EnumPortAktionTyp.FahrstuhlRelaisZeitdauerEinschalten).Count();
            }


            var portAktionModels = new List<EingangPortAktionModel>();
            foreach (var epaDefinition in eingangPortAktionDefinitionen)
            {
                // Filterregel: Liste der ModulPortAktionDefinitions gefiltert auf Definition und Modul-Type Port-Aktion
                var mpaDefinitions = modulPortAktionDefinitions.Where(p =>
                    p.RefIdPortAktionDefinition == epaDefinition.RefIdPortAktionDefinition &&
                    p.ModulAktionTyp == modulAktionTyp).ToArray();

                // The two elevator relay action types get one specific port from
                // GetProperMpadForPortAktionTyp; every other type takes the AutomappingAnzahl
                // lowest port numbers.
                switch (epaDefinition.RefNrPortAktionDefinition)
                {
                    case EnumPortAktionTyp.FahrstuhlRelaisZeitdauerEinschalten:
                        mpaDefinitions = GetProperMpadForPortAktionTyp(numberOfEntriesWhereIOBoxIsUsed, mpaDefinitions,
                            EnumPortAktionTyp.FahrstuhlRelaisZeitdauerEinschalten);
                        break;
                    case EnumPortAktionTyp.FahrstuhlRelaisDauerfreiEinschalten:
                        // Uses the same count as the timed action, so the permanent and the timed
                        // relay action of one mapping land on the same port number.
                        mpaDefinitions =
                            GetProperMpadForPortAktionTyp(numberOfEntriesWhereIOBoxIsUsed, mpaDefinitions,
                                EnumPortAktionTyp.FahrstuhlRelaisDauerfreiEinschalten);
                        break;
                    default:
                        // Example: candidates on ports 7, 3 and 5 with AutomappingAnzahl 2 yield
                        // ports 3 and 5; fewer candidates than the count simply yield all of them.
                        mpaDefinitions = mpaDefinitions.OrderBy(m => m.RefPortNrModulPortDefinition).Take(
                            epaDefinition.AutomappingAnzahl).ToArray();
                        break;
                }

                // Each remaining definition becomes one entry for this device, so an empty filter
                // result adds nothing for that definition.
                foreach (var mpaDefinition in mpaDefinitions)
                {
                    portAktionModels.Add(CreateEpaEntryForMpaDefinitionEntry(geraeteModel.Id, newEingangModel,
                        mpaDefinition, epaDefinition));
                }
            }

            // Returns an empty list, not null, when no definition produces a match.
            return portAktionModels;
        }

        /// <summary>
        /// Each count from 0 to 3 keeps only candidates of the requested action type on port 11,
        /// 12, 13 or 14 respectively.
        /// </summary>
        private ModulPortAktionDefinition[] GetProperMpadForPortAktionTyp(int numberOfEntriesWhereIOBoxIsUsed, ModulPortAktionDefinition[] mpaDefinitions,
            EnumPortAktionTyp enumPortAktionTyp)
        {
            // Wenn mehr als ein Tuererelais definiert ist, dann ist die Aufgabe komplexer,
            // das erste TuerrelaisDauerfreiEin wurde immer gewählt, jetzt aber Abhängigkeit zu
            // Relais definiert und zusätzlich zur IO-Box verdrahtet
            switch (numberOfEntriesWhereIOBoxIsUsed)
            {
                case 0:
                    mpaDefinitions = mpaDefinitions.Where(f => f.RefPortNrModulPortDefinition == 11 &&
                                                               f.RefNrPortAktionDefinition == enumPortAktionTyp)
                        .ToArray();
                    break;
                case 1:
                    mpaDefinitions = mpaDefinitions.Where(f => f.RefPortNrModulPortDefinition == 12 &&
                                                               f.RefNrPortAktionDefinition == enumPortAktionTyp)
                        .ToArray();
                    break;

                case 2:
                    mpaDefinitions = mpaDefinitions.Where(f => f.RefPortNrModulPortDefinition == 13 &&
                                                               f.RefNrPortAktionDefinition == enumPortAktionTyp)
                        .ToArray();
                    break;

                case 3:
                    mpaDefinitions = mpaDefinitions.Where(f => f.RefPortNrModulPortDefinition == 14 &&
                                                               f.RefNrPortAktionDefinition == enumPortAktionTyp)
                        .ToArray();
                    break;
            }

            // A count above 3 matches no case, so the candidates come back exactly as the caller
            // filtered them, possibly several.
            return mpaDefinitions;
        }
    }
}
