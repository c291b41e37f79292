using RENBETIX.Extensions.ClientCore.Abstracts;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model class for the vpn file download</summary>
    public class VpnFileDownloadModel
    {
        /// <summary>Filename of the vpn file</summary>
        public string FileName { get; set; }

        /// <summary>Content of the vpn file.</summary>
        public byte[] FileContent { get; set; }
    }
}
