/*
 * Pairs the upload and download results of one speed test with the service token they belong to.
 */
namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class SpeedtestServiceResultViewModel
    {
        public string ServiceToken { get; set; }
        public SpeedtestUploadResultViewModel SpeedtestUploadResult { get; set; }
        public SpeedtestDownloadResultViewModel SpeedtestDownloadResult { get; set; }
    }
}
