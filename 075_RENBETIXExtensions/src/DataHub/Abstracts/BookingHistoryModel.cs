/*
 * Has only settable properties and no logic. Zeitstempel, ZeitstempelDTO and Timestamp sit side by
 * side, as do Typ and BookingType of the same enum; nothing here keeps each group in agreement.
 */
using RENBETIX.Extensions.ZW.Abstracts.Enums;
using System;

namespace RENBETIX.Extensions.DataHub.Abstracts
{
    /// <summary>
    /// A person's last booking as the DataHub web app reports it (GetLastBookings).
    /// </summary>
    public class BookingHistoryModel
    {
        public Guid Id { get; set; }

        public string MandantToken { get; set; }

        public string PersonToken { get; set; }

        public string IdentityToken { get; set; }

        public DateTime Zeitstempel { get; set; }

        /// <summary>
        /// This is the only nullable time; it is null when no value was set.
        /// </summary>
        public DateTimeOffset? ZeitstempelDTO { get; set; }

        public DateTimeOffset Timestamp { get; set; }

        public string ZEBuchungAktionName { get; set; }

        public BuchungsTypeEnum Typ { get; set; }

        public BuchungsTypeEnum BookingType { get; set; }

        public IdentityTokenTypeEnum IdentityTokenType { get; set; }

        public string Activity { get; set; }

        public DateTimeOffset LastChange { get; set; }

        public string LastModifier { get; set; }
    }
}
