using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;

namespace LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface
{
    /// <summary>
    /// Interface für die Kapselung der Hardware.
    /// Startet die Ereignissüberwachung der Hardware(Kommunikation mit Busteilnehmer).
    /// Liefert temporär Ereignisse wenn diese von der Hardware erfasst werden.
    /// </summary>
    public interface IHardwareAdapter : LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.IHardwareAdapter
    {
        #region Public Methods

        /// <summary>
        /// Deinitialisiert den Hardware-Service.
        /// </summary>
        void Deinit();
        
        /// <summary>
        /// Initialisiert den Hardware-Service.
        /// </summary>
        /// <param name="hardwareGeraete">Konfigurationsdaten (Busteilnehmer) die abgefragt weren sollen.</param>
        void Init(HardwareGeraeteModel[] hardwareGeraete);

        /// <summary>
        /// Führt alle gegebenen Aktionen in der gewünschten Reihenfolge aus.
        /// </summary>
        /// <param name="aktionSet">Aktionenliste mit mindestens einer Aktion.</param>
        void ExecuteAktionen(AktionModel[] aktionSet);
        
        /// <summary>
        /// Gibt der Status von der Hardware zurück für den Raum an den der Türcontroller angebunden ist.
        /// </summary>
        /// <returns>Gemappeltes Status-Model</returns>
        GeraeteStatusModel[] GetAllGeraeteStatus();
        #endregion
    }
}
