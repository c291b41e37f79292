using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using LORVENIA.Tuercontroller.Service.EingangLayer.Interface;
using LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    /// <summary>
    /// Central service that runs the hardware for the active profile and queues its events and
    /// actions.
    /// </summary>
    public interface ITuercontrollerMainService
    {
        /// <summary>
        /// Set by Start for the running profile.
        /// </summary>
        ProfilTuerControllerModel RunningProfilTuerControllerModel { get; }

        /// <summary>
        /// Fusion-Berechtigungs-Service
        /// </summary>
        IBerechtigungService BerechtigungsService { get; }
        
        #region Public Methods

        /// <summary>
        /// Startet die Hardware für den gegebenen Profil-ID.
        /// </summary>
        /// <param name="idProfilTuerControllerModel">Konfigurations-Profil</param>
        void Start(Guid idProfilTuerControllerModel);

        /// <summary>
        /// Beendet den Hardware-Service.
        /// </summary>
        void Stop();

        GeraeteStatusModel[] GetGeraeteStatus();

        /// <summary>
        /// Trägt Ereignis für die Verarbeitung in der Warteschlange ein.
        /// </summary>
        void EnqueueEreignis(EreignisBaseModel model);

        /// <summary>
        /// Trägt Aktion der gewünschten Type, mit dem Eingang der über den EingangAccessor verfälgbar ist, ein.
        /// </summary>
        /// <param name="eingangAccessor">Eingangsaccessor welcher die Hardware verwaltet.</param>
        /// <param name="portAktionSetNr">Die gewünschte PortAktionSet.</param>
        void EnqueuePortAktionSet(EingangAccessor eingangAccessor, EnumPortAktionSet portAktionSetNr, bool portAktionenNegieren);

        /// <summary>
        /// The body type decides how body is read: a port action or Desfire card data for the given
        /// device.
        /// </summary>
        void EnqueueAktion(EnumBodyType enumBodyType, object body, GeraeteModel geraet);

        HardwareAdapterLibVersionModel[] GetHardwareLibVersion();
        HardwareScanResultModel[] HardwareScan();

        /// <summary>
        /// The generic type must match the model the configuration type expects.
        /// </summary>
        bool SetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum, T konfigurationModel);
        T GetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum);
        T GetInformation<T>(InformationTypeEnum informationTypeEnum);

        bool SetHardwareDeviceParameter(HardwareDeviceParameterModel hardwareDeviceParameterModel);
        HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices();

        #endregion
    }
}
