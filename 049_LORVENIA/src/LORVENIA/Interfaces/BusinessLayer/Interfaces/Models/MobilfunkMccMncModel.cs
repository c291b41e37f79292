/*
 * Describes one mobile network on top of StandardModel: its MCC and MNC codes, ISO and country
 * code, country name and network name.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    public class MobilfunkMccMncModel : StandardModel
    {

        public string MobileCountryCode { get; set; }
        public string MobileNetworkCode { get; set; }
        public string Iso { get; set; }
        public string CountryCode { get; set; }
        public string Country { get; set; }
        public string Network { get; set; }
    }
}
