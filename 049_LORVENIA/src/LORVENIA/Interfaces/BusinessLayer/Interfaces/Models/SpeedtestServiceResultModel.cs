using RENBETIX.Extensions.ClientCore.Abstracts;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// Result of the speedtest of a single service.
    /// </summary>
	public class SpeedtestServiceResultModel
	{
        /// <summary>Gets or sets the tested service token.</summary>
        public string ServiceToken { get; set; }

        /// <summary>Gets or sets the upload speedtest result.</summary>
        public SpeedtestUploadResultModel SpeedtestUploadResult { get; set; }

        /// <summary>Gets or sets the download speedtest result.</summary>
        public SpeedtestDownloadResultModel SpeedtestDownloadResult { get; set; }
    }
}
