using RENBETIX.Extensions.ClientCore.Abstracts;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// Result of the speedtest base on service download.
    /// </summary>
	public class SpeedtestDownloadResultModel:SpeedtestBaseResultModel
	{
    }
}
