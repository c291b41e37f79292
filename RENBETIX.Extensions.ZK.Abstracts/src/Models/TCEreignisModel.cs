using System;

namespace RENBETIX.Extensions.ZK.Abstracts.Models
{
    /// <summary>
    /// A door controller event as it is sent to the DataHub (message type name "TCEreignisModel").
    /// </summary>
    public class TCEreignisModel
    {
        public Guid EreignisLogId { get; set; }

        /// <summary>Event time in UTC, formatted text ending with "Z".</summary>
        public string EreignisZeit { get; set; }

        public DateTimeOffset EreignisZeitDTO { get; set; }

        public int EreignisLogTyp { get; set; }

        public string IdentMediumKey { get; set; }

        public string RefEingangToken { get; set; }

        public string GeraeteAdresse { get; set; }

        public DateTimeOffset? Sended { get; set; }

        public string InfoText { get; set; }
    }
}
