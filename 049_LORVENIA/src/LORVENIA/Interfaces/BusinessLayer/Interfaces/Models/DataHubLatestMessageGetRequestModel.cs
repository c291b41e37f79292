using System;
using System.Threading;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// Messages sent after MaxMessageSended are left out when picking the newest one. Source
    /// narrows the search only when it is set.
    /// </summary>
    public class DataHubLatestMessageGetRequestModel
    {
        /// <summary>
        /// der Typ der Message.
        /// </summary>
        public System.Type DataHubMessageType { get; set; }

        /// <summary>
        /// der maximale Timestamp Sende-Wert der als Jüngsten ausgewertet werden soll.
        /// </summary>
        public DateTimeOffset MaxMessageSended { get; set; }

        /// <summary>
        /// optional der Source
        /// </summary>
        public string? Source { get; set; }

        /// <summary>
        /// sollte mit Wert true immer aufgerufen werden, wenn eine DataHub-Nachricht über den Webserver Port angeliefert wird.
        /// mit false nur wenn diese alle anderen Routen durchlaufen hat.
        /// </summary>
        public bool ForceSync { get; set; }

        /// <summary>
        /// Null means the lookup runs without a cancellation token.
        /// </summary>
        public CancellationToken? CancellationToken { get; set; }

        public AuthPrincipalModel? AuthPrincipalModel { get; set; }

        public IdentityManagement.Service.NSwag.IdmServiceModel[]? DataHubServices { get; set; }
    }
}
