/*
 * Declares what an entrance adapter offers to its collaborators. It exposes the entrance
 * configuration and models, the permission service, the operating mode and the door status. Its
 * operations grant or deny the door, raise and clear alarms, write event log entries and send port
 * action sets. RueckmelderModel reads and writes TuerStatus through it and calls TuerfreigebenAus,
 * the alarm methods and AddEreignisLog. It also measures its timer deadlines against
 * TuerTimerTotalSeconds.
 */
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;

using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using LORVENIA.Tuercontroller.Service.EingangLayer.Interface;
using LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface;

using BerechtigungsPruefungResult = LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models.BerechtigungsPruefungResult;
using System.Collections.Generic;
using System.Timers;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    public interface IEingangAdapterBase
    {
        EingangDefinition EingangDefModel { get; }
        EingangModel EingangModel { get; }
        EingangPortAktionModel[] EingangPortAktionModels { get; }

        IBerechtigungService BerechtigungsService { get; }

        EnumBetriebsmodus Betriebsmodus { get; set; }

        RueckmelderModel RueckmelderModel { get; }

        /// <summary>
        /// Writable so that collaborators such as RueckmelderModel can move the door between
        /// Bereit, Freigegeben, Geoeffnet and UnberechtigtOffen.
        /// </summary>
        EnumTuerStatus TuerStatus { get; set; }

        bool IsEingangAdapterReady { get; }

        bool IsStoppedProcessEreignis { get; }

        /// <summary>
        /// A running seconds count: RueckmelderModel sets each deadline to this value plus a
        /// duration and checks timeouts against it, so deadlines only expire as this value grows.
        /// </summary>
        long TuerTimerTotalSeconds { get; }

        bool IsAlarm();
        bool IsTuerAlarm();
        bool IsSabotageAlarm();

        /// <summary>
        /// The event model is optional; RueckmelderModel calls both alarm methods without one.
        /// </summary>
        void SendeAlarmEin(EreignisBaseModel ereignisModel = null);
        void SendeAlarmAus(EreignisBaseModel ereignisModel = null);
        
        void ProcessEreignisEingabeIMBase(EreignisIdentmediumModel ereignisModel, HardwareGeraeteModel hardwareGeraet);

        void TuerfreigebenEin(EreignisBaseModel ereignisModel, EreignisTypeEnum ereignisLogTyp, string infoMsg, string refId_GlobalPerson = null);
        void TuerfreigebenAus(EreignisBaseModel ereignisModel);
        void Tuerverweigern(EreignisBaseModel ereignisModel, EreignisTypeEnum ereignisLogTyp, string infoMsg, string refId_GlobalPerson = null);

        void PruefeUndAlarmiere();

        void SetEmaStatus(bool isEmaScharf);
        bool GetEmaStatus();

        BerechtigungsPruefungResult IsIdentMediumBerechtigt(EreignisIdentmediumModel ereignisModel);

        void AddEreignisLog(EreignisBaseModel ereignisModel, EreignisTypeEnum enumEreignisLogTyp, string infoText, string refId_GlobalPerson = null);

        void RaiseSendPortActionSet(EnumPortAktionSet portAktionSetNr, bool portAktionenNegieren = false);
        void RaiseSendAction(EnumBodyType enumBodyType, object body, GeraeteModel geraet);

        List<EingangPortAktionModel> GetEingangPortAktionen(
                                                EingangModel newEingangModel,
                                                EingangDefinition eingangDefinition,
                                                GeraeteModel geraeteModel,
                                                ModulPortAktionDefinition[] modulPortAktionDefs,
                                                int modulAktionTyp,
                                                EingangPortAktionErweitertModel[] eingangPortAktionErweitertEntries = null);
    }
}
