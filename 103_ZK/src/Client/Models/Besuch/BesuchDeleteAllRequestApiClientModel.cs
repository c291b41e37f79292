using System;


namespace ZK.Client.Models.Besuch
{
    /// <summary>
    /// Request Model for deleting all Besuche older than a <see cref="DateTimeOffset" />
    /// </summary>
    public class BesuchDeleteAllRequestApiClientModel
    {
        /// <summary>
        /// Besuch aelter als
        /// Gets or sets the AelterAls.
        /// </summary>
        public DateTimeOffset AelterAls { get; set; }
    }
}
