using System;

namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels
{
    /// <summary>
    /// Tabellendatenbankmodel für den Passwortstatus.
    /// </summary>
    public class DBPasswortStatusModel : DBDefaultModel
    {
        /// <summary>
        /// Letzte Reset des Admin Passworts.
        /// </summary>
        public DateTimeOffset LastResetAdmin { get; set; }

        /// <summary>
        /// Letzte Reset des Admin Passworts erfolgreich.
        /// </summary>
        public bool LastResetAdminSuccess { get; set; }
    }
}
