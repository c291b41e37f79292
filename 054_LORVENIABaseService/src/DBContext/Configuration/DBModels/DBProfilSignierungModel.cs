using System;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels
{
    /// <summary>
    /// Datenbank Model für Profilsignierung.
    /// </summary>
    public class DBProfilSignierungModel : DBDefaultModel
    {
        /// <summary>
        /// Symetrischer Schlüssel für den Hash
        /// </summary>
        public string? Key { get; set; }
        /// <summary>
        /// Wird der Datensatz signiert
        /// </summary>
        public ProfilSignierungModeEnum Mode { get; set; }
        /// <summary>
        /// Letztes Update des Keys.
        /// </summary>
        public DateTimeOffset LastKeyUpdate { get; set; }
        /// <summary>
        /// Letzte Update Schlüssel Quelle.
        /// </summary>
        public string? LastKeySource { get; set; }
        /// <summary>
        /// Für wen wurde der Schlüssel erstellt.
        /// </summary>
        public ProfilSignierungScopeEnum Scope { get; set; }
    }
}
