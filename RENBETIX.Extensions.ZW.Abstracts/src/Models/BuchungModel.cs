using System;
using System.Collections.Generic;
using RENBETIX.Extensions.ZW.Abstracts.Enums;

namespace RENBETIX.Extensions.ZW.Abstracts.Models
{
    /// <summary>
    /// A time booking as it is sent to the DataHub (message type name "BuchungModel").
    /// </summary>
    public class BuchungModel
    {
        public DateTime Zeitstempel { get; set; }

        public DateTimeOffset? ZeitstempelDTO { get; set; }

        public BuchungsTypeEnum Typ { get; set; }

        public string ZEBuchungAktionName { get; set; }

        public string ZEStandort { get; set; }

        public Dictionary<string, string> Values { get; set; }

        public List<string> ValuesOrder { get; set; }

        public List<EingabeschrittModel> Eingabeschritte { get; set; }

        public int Version { get; set; }

        public bool IsManual { get; set; }

        /// <summary>Serial number of the device that recorded the booking.</summary>
        public string DeviceInfo { get; set; }

        public string UserAuthToken { get; set; }

        public string PhotoVerificationBase64 { get; set; }

        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public string ExternalToken { get; set; }
    }
}
