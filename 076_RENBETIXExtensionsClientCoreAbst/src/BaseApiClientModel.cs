using System;

namespace RENBETIX.Extensions.ClientCore.Abstracts.ApiClientModels.v2
{
    /// <summary>
    /// Basisklasse für alle Modelle, die die ClientCore benutzen
    /// </summary>
    public class BaseApiClientModel
    {
        #region Properties

        /// <summary>
        /// GUID - eindeutige Identifikation des Objektes
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// letzte Änderung
        /// </summary>
        public DateTimeOffset LastChange { get; set; }

        /// <summary>
        /// letzter Modifizierer
        /// </summary>
        public string LastModifier { get; set; }

        /// <summary>
        /// Anmerkung
        /// </summary>
        public string Comment { get; set; }

        #region mandantenfähige Services
        /// <summary>
        /// Id des Mandanten
        /// </summary>
        public Guid RefIdMandant { get; set; }
        #endregion

        #endregion
    }
}
