using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// Data, Type and Sended are nullable and stay null when no message is present, so check Result
    /// before reading them.
    /// </summary>
    public class DataHubLatestMessageGetResponseModel
    {
        /// <summary>
        /// das Ergebnis des Aufrufs.
        /// </summary>
        public EnumWorkerServiceResult Result { get; set; }

        /// <summary>
        /// der Inhalt der Nachricht, wenn vorhanden
        /// </summary>
        public string? Data { get; set; }

        /// <summary>
        /// der Typ der Nachricht, wenn vorhanden
        /// </summary>
        public string? Type { get; set; }

        /// <summary>
        /// die Sendezeit der Nachricht als TimestamUTC, wenn vorhanden
        /// </summary>
        public DateTimeOffset? Sended { get; set; }
    }
}
