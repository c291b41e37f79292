/*
 * Adds the raw RSSI string read from JSON to MobilfunkInformationModel and derives two values from
 * it that are not serialized: a quality level and its display text. ConnectionQuality parses Rssi
 * and maps it by range. ConnectionQualityDescription switches on that level to pick a resource
 * string, so the level and the text always match.
 */
namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models
{
    public class MobilfunkRssiInformationModel : MobilfunkInformationModel
    {
        [Newtonsoft.Json.JsonProperty("Rssi")]
        public string Rssi { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public BusinessLayer.Interfaces.Enums.EnumConnectionQuality ConnectionQuality
        {
            get
            {
                // Null, empty or non-numeric text such as "abc" yields Unknown before any range is
                // checked.
                if (!int.TryParse(Rssi, out var rssiValue))
                    return BusinessLayer.Interfaces.Enums.EnumConnectionQuality.Unknown;

                // The bounds are tested in rising order, so each one is inclusive. Zero, one and
                // any negative value count as NotConnected; 9 gives Low, 10 gives Medium, 20 gives
                // High and 21 gives VeryHigh.
                if (rssiValue <= 1)
                    return BusinessLayer.Interfaces.Enums.EnumConnectionQuality.NotConnected;

                if (rssiValue <= 9)
                    return BusinessLayer.Interfaces.Enums.EnumConnectionQuality.Low;

                if (rssiValue <= 14)
                    return BusinessLayer.Interfaces.Enums.EnumConnectionQuality.Medium;

                if (rssiValue <= 20)
                    return BusinessLayer.Interfaces.Enums.EnumConnectionQuality.High;

                // Values above 31 fall through to Unknown; for example, 99 gives Unknown, not
                // VeryHigh.
                if (rssiValue <= 31)
                    return BusinessLayer.Interfaces.Enums.EnumConnectionQuality.VeryHigh;

                return BusinessLayer.Interfaces.Enums.EnumConnectionQuality.Unknown;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string ConnectionQualityDescription
        {
            get
            {
                switch (ConnectionQuality)
                {
                    case BusinessLayer.Interfaces.Enums.EnumConnectionQuality.NotConnected:
                        return Resources.InterfacesTexts.MobilfunkRssiInformationModel_ConnectionQualityDescription_NotConnected_Display;

                    case BusinessLayer.Interfaces.Enums.EnumConnectionQuality.Low:
                        return Resources.InterfacesTexts.MobilfunkRssiInformationModel_ConnectionQualityDescription_Low_Display;

                    case BusinessLayer.Interfaces.Enums.EnumConnectionQuality.Medium:
                        return Resources.InterfacesTexts.MobilfunkRssiInformationModel_ConnectionQualityDescription_Medium_Display;

                    case BusinessLayer.Interfaces.Enums.EnumConnectionQuality.High:
                        return Resources.InterfacesTexts.MobilfunkRssiInformationModel_ConnectionQualityDescription_High_Display;

                    case BusinessLayer.Interfaces.Enums.EnumConnectionQuality.VeryHigh:
                        return Resources.InterfacesTexts.MobilfunkRssiInformationModel_ConnectionQualityDescription_VeryHigh_Display;

                    // Unknown and any other enum value land here and show the Unknown text.
                    default:
                        return Resources.InterfacesTexts.MobilfunkRssiInformationModel_ConnectionQualityDescription_Unknown_Display;
                }
            }
        }
    }
}
