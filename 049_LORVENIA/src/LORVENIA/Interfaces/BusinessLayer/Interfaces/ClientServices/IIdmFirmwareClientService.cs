/*
 * Declares the firmware client: checking a feed and target platform for the latest firmware, and
 * downloading that firmware as a file response.
 */
using RENBETIX.Extensions.ClientCore.Abstracts.ApiClientModels;
using IdentityManagement.Service.NSwag;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices
{
    public interface IIdmFirmwareClientService
    {
        public IdmResponseCheckForLatestFirmware CheckForLatestFirmware(string feed, string targetPlatform);
        FileResponseContentApiClientModel DownloadLatestFirmware(string feed, string targetPlatform);
    }
}
