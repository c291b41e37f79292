/*
 * Wraps the generated firmware API client for one service address: each call checks that feed and
 * platform are non-blank, builds an IdmRequestFirmware from them and forwards it. The download is
 * repackaged into the client-core file model.
 */
using System;
using System.Net.Http;
using IdentityManagement.Service.NSwag;
using RENBETIX.Extensions.ClientCore.Abstracts.ApiClientModels;

namespace IdentityManagement.Client
{
    /// <summary>
    /// The firmware feed of the IdentityManagement service: the latest version of a feed for a platform, and its file.
    /// </summary>
    public class FirmwareClient
    {
        private readonly FirmwareApiClient _Client;

        public FirmwareClient(Uri connectionFirmwareService, HttpClient httpClient)
        {
            if (connectionFirmwareService is null)
                throw new ArgumentNullException(nameof(connectionFirmwareService));

            // Both operations below go through this client, so its BaseUrl is the address they
            // use.
            _Client = new FirmwareApiClient(httpClient)
            {
                BaseUrl = connectionFirmwareService.ToString()
            };
        }

        public IdmResponseCheckForLatestFirmware CheckForLatestFirmware(string feed, string targetPlatform)
        {
            // Blank strings count as missing too: a feed of "  " throws ArgumentNullException
            // before any request is made.
            if (string.IsNullOrWhiteSpace(feed))
                throw new ArgumentNullException(nameof(feed));
            if (string.IsNullOrWhiteSpace(targetPlatform))
                throw new ArgumentNullException(nameof(targetPlatform));

            return _Client.CheckForLatestFirmware(new IdmRequestFirmware { Feed = feed, TargetPlatform = targetPlatform });
        }

        public FileResponseContentApiClientModel DownloadLatestFirmware(string feed, string targetPlatform)
        {
            if (string.IsNullOrWhiteSpace(feed))
                throw new ArgumentNullException(nameof(feed));
            if (string.IsNullOrWhiteSpace(targetPlatform))
                throw new ArgumentNullException(nameof(targetPlatform));

            var response = _Client.DownloadLatestFirmware(new IdmRequestFirmware { Feed = feed, TargetPlatform = targetPlatform });
            // A null response stays null; otherwise the three fields are copied across, and
            // Content is the same byte array, not a copy.
            return response == null ? null : new FileResponseContentApiClientModel
            {
                FileName = response.FileName,
                ContentType = response.ContentType,
                Content = response.Content
            };
        }
    }
}
