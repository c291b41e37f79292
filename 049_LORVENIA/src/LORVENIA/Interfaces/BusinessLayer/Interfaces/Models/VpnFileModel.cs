using RENBETIX.Extensions.ClientCore.Abstracts;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model class for the system the vpn configuration file (.ovpn) database table</summary>
    public class VpnFileModel : StandardModel
    {
        /// <summary>Filename of the vpn file</summary>
        public string FileName { get; set; }

        /// <summary>Is the vpn connection active or not</summary>
        public bool IsActive { get; set; }
    }
}
