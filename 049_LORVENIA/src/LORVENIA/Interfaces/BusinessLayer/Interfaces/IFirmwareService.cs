/*
 * Declares the firmware update flow. UploadFile stores a stream and returns a string from a task;
 * ProcessUploadFiles returns nothing, so its outcome is read through GetRunUploadResult.
 * Separately, a feed can be checked for updates and its latest firmware downloaded, and Cleanup
 * clears up afterwards.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IFirmwareService
    {
        Task<string> UploadFile(Stream uploadStream, string uploadFilename, string? destDirectoryPath = null);
        void ProcessUploadFiles();
        Models.FirmwareUpdateResultModel GetRunUploadResult();
        Models.FirmwareCheckUpdateModel CheckForUpdate(RENBETIX.Extensions.LORVENIA.Abstracts.Enums.FirmwareFeedEnum selectedFeed);

        Task DownloadLatestFirmwareAsync(RENBETIX.Extensions.LORVENIA.Abstracts.Enums.FirmwareFeedEnum selectedFeed);
        void Cleanup();
    }
}
