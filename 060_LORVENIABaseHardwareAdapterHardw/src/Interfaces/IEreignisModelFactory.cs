using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using System.Linq.Expressions;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces
{
    /// <summary>
    /// Turns raw HAL data into business-layer event models.
    /// </summary>
    public interface IEreignisModelFactory
    {
        /// <summary>
        /// Liefert das spezialisierte Ergebnismodell anhand der Parameter zurück.
        /// </summary>
        /// <param name="eventHalModel">HAL-Ereignis-Modell</param>
        /// <param name="transponderEinstellungenModels">Datenmodells zum Auswerten der Kodierung der IDs.</param>
        EreignisBaseModel CreateEreignisModel(EventHalModel eventHalModel, TransponderEinstellungenModel[] transponderEinstellungenModels, string addressSeparator);

        /// <summary>
        /// Overload for fingerprint reads, which need no transponder settings or address separator.
        /// </summary>
        EreignisBaseModel CreateEreignisModel(FingerprintHalModel fingerprintHalModel);
    }
}
