using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface;

namespace LORVENIA.Tuercontroller.Service.EingangLayer.Interface
{
    /// <summary>
    /// Runs the logic of one entrance: it turns hardware events into port action sets and actions.
    /// </summary>
    public interface IEingangAdapter
    {
        #region Public Events

        /// <summary>
        /// Event um Portaktionsets zu senden.
        /// </summary>
        event Action<EnumPortAktionSet, bool> SendPortActionSet;

        /// <summary>
        /// Carries a body type, its body and the target device, matching EnqueueAktion.
        /// </summary>
        event Action<EnumBodyType, object, GeraeteModel> SendAction;

        #endregion

        #region Public Methods

        /// <summary>
        /// Undoes Init; call it before reinitialising the entrance.
        /// </summary>
        void Deinit();

        /// <summary>
        /// Holt alle Geräte-Aktionen für einen speziellen Eingang und  initialisiert die EingangPortAktionen für einen Eingang.
        /// </summary>
        /// <param name="eingangModel">Die neue Eingang</param>
        /// <param name="eingangDefModel">Eingangsdefinition für die verschiedenen Eingange</param>
        /// <param name="eingangPortAktionModels">Portaktionen zugeordnet an Eingang Auswertung vom Hardware-Signal.</param>
        /// <param name="berechtigungsService">Service aus der Berechtigungenakomponent um Zugriff oder Ereignisse dort zu registrieren.</param>
        /// <param name="tcEventAddHandler">Service um Türcontroller Ereignisse zu schreiben.</param>
        /// <param name="geraeteService">Service holt Geräteinformationen.</param>
        /// <exception cref="InvalidOperationException">Standart-Eingang gibt eine Exception, da ausschließlich dort keine Geräte-Aktion abgearbeitet wird.</exception>
        void Init(
            EingangDefinition eingangDefModel,
            EingangModel eingangModel,
            EingangPortAktionModel[] eingangPortAktionModels,
            IBerechtigungService berechtigungsService,
            ITCEventAddHandler tcEventAddHandler,
            IGeraeteService geraeteService, 
            IDordalixMifareDesfireService dordalixMifareDesfireService);

        /// <summary>
        /// Handles one hardware event for the device and the port action matched to it.
        /// </summary>
        void ProcessEreignis(EreignisBaseModel ereignisModel, HardwareGeraeteModel hardwareGeraet, EingangPortAktionModel portAktion);

        /// <summary>
        /// Builds the port actions of a new entrance for one device; the extended models can be
        /// left out.
        /// </summary>
        List<EingangPortAktionModel> GetEingangPortAktionen(
            EingangModel newEingangModel,
            EingangDefinition eingangDefinition,
            GeraeteModel geraeteModel,
            ModulPortAktionDefinition[] modulPortAktionDefs,
            int modulAktionTyp,
            EingangPortAktionErweitertModel[] eingangPortAktionErweitertModel = null);
        /// <summary>
        /// Limit on IO relays for each device, used when assigning outputs.
        /// </summary>
        int GetMaxAnzahlIoRelaisProGeraet();

        #endregion
    }
}
