using System.Collections.Generic;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell für das Ergebnis eines Firmware-Updates
    /// </summary>
    public class FirmwareUpdateResultModel
    {
        /// <summary>
        /// ob der Vorgang bereits abgeschlossen ist
        /// </summary>
        public bool IsCompleted { get; set; }

        /// <summary>
        /// ob der Vorgang erfolgreich war
        /// </summary>
        public bool IsSucceeded { get; set; }

        /// <summary>
        /// die Fehlermeldung oder der Fortschritt des Aktualisierungsvorganges
        /// </summary>
        public string? Message { get; set; }

        /// <summary>
        /// der Fortschritt des Aktualisierungsvorganges von (0-100 %)
        /// </summary>
        public int StateInPercent { get; set; }

        /// <summary>
        /// die liste der Aktualisierung-Typen die erfolgreich vorbereitet wurden
        /// </summary>
        public List<EnumFirmwareUpdateContainerType> SuccessfulPreparedTypes { get; private set; } = new();

        /// <summary>
        /// die Version, welche nach der Installation im Betriebssystem bestätigt werden sollte
        /// </summary>
        public string? ExpectedVersion { get; set; }
    }
}
