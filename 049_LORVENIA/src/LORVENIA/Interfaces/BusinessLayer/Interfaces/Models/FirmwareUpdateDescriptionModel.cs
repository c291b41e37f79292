using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using Newtonsoft.Json;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell für die Beschreibung was das Firmware-Update enthält (update/description.json)
    /// </summary>
    public class FirmwareUpdateDescriptionModel
    {
        /// <summary>
        /// die Version der neuen Firmware
        /// </summary>
        [JsonRequired]
        public Version? Version { get; set; }

        /// <summary>
        /// die Art der Aktualisierung welche vorbereitet werden soll
        /// </summary>
        [JsonRequired]
        public EnumFirmwareUpdateContainerType ContainerType { get; set; }

        /// <summary>
        /// die zu prüfenden Anforderungen
        /// </summary>
        public string[]? Requirements { get; set; }
    }
}
