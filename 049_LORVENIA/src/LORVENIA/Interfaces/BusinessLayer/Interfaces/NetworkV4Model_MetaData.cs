/*
 * Metadata class whose attributes attach validation to IPv4 settings. IpAdresse is required and
 * must also pass the IPv4 format rule, while Netzmaske is only required. Each attribute names a
 * message resource in InterfacesTexts and a key.
 */
using RENBETIX.Core.BusinessLayer.Validation;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Klassen zur Metadaten-Annotation der Modelle 
    /// </summary>
    class NetworkV4Model_MetaData
    {
        [RequiredRENBETIX("NetzwerkEinstellungModel_MetaData_RequiredRENBETIX_RKeyIpAdresse", typeof(LORVENIA.Interfaces.Resources.InterfacesTexts), Key = "RKeyIpAdresse")]
        [FormatRENBETIX("NetzwerkEinstellungModel_MetaData_FormatRENBETIX_FKeyIPv4AdressFormat", typeof(LORVENIA.Interfaces.Resources.InterfacesTexts), Key = "FKeyIPv4AdressFormat")]
        public string? IpAdresse { get; set; }
        /// <summary>
        /// No format attribute is set here, unlike on IpAdresse.
        /// </summary>
        [RequiredRENBETIX("NetzwerkEinstellungModel_MetaData_RequiredRENBETIX_RKeyNetzmaske", typeof(LORVENIA.Interfaces.Resources.InterfacesTexts), Key = "RKeyNetzmaske")]
        public string? Netzmaske { get; set; }
    }
}
