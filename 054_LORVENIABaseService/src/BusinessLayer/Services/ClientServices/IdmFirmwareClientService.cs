/*
 * Synchronously forwards firmware-feed requests, named by feed and target platform, to the
 * injected FirmwareClient and returns its results unchanged. The only state is that client.
 */
using System;
using IdentityManagement.Client;
using IdentityManagement.Service.NSwag;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using RENBETIX.Extensions.ClientCore.Abstracts.ApiClientModels;

namespace LORVENIA.Base.Service.BusinessLayer.Services.ClientServices
{
    /// <summary>
    /// The firmware feed of the identity management: check for and download the latest firmware.
    /// </summary>
    public class IdmFirmwareClientService : IIdmFirmwareClientService
    {
        private readonly FirmwareClient _Client;

        public IdmFirmwareClientService(FirmwareClient client)
        {
            _Client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IdmResponseCheckForLatestFirmware CheckForLatestFirmware(string feed, string targetPlatform) => _Client.CheckForLatestFirmware(feed, targetPlatform);

        /// <summary>
        /// The file response comes straight from the client, so the caller reads and disposes of
        /// its content.
        /// </summary>
        public FileResponseContentApiClientModel DownloadLatestFirmware(string feed, string targetPlatform) => _Client.DownloadLatestFirmware(feed, targetPlatform);
    }
}
