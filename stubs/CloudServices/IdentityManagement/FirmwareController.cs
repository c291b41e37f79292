// Stand-in IdentityManagement service: the firmware feed. The setting "Firmware" lists the files:
// [{ "Feed": "...", "TargetPlatform": "...", "Version": "1.2.3", "File": "/path/to/image" }]; none by default.

using CloudServices.Common;
using IdentityManagement.Service.NSwag;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace CloudServices.IdentityManagement
{
    [AllowAnonymous]
    public class FirmwareController(IConfiguration configuration) : StandInController
    {
        [HttpPost]
        public IdmResponseCheckForLatestFirmware CheckForLatestFirmware(IdmRequestFirmware request)
        {
            var latest = Latest(request.Feed, request.TargetPlatform);
            return new IdmResponseCheckForLatestFirmware
            {
                LatestVersion = latest?["Version"],
                ServerDownloadUrl = latest == null ? null : $"{OwnBaseUrl}Firmware/{request.Feed}/{request.TargetPlatform}/{latest["Version"]}/{Path.GetFileName(latest["File"])}"
            };
        }

        [HttpPost]
        public ActionResult<IdmResponseDownloadLatestFirmware> DownloadLatestFirmware(IdmRequestFirmware request)
        {
            var latest = Latest(request.Feed, request.TargetPlatform);
            if (latest == null)
                return NotFound();
            return new IdmResponseDownloadLatestFirmware
            {
                FileName = Path.GetFileName(latest["File"]),
                ContentType = "application/octet-stream",
                Content = System.IO.File.ReadAllBytes(latest["File"])
            };
        }

        // The device names the downloaded file after the last segment of the URL.
        [HttpGet("/Firmware/{feed}/{targetPlatform}/{version}/{fileName}")]
        public IActionResult Download(string feed, string targetPlatform, string version)
        {
            var entry = Entries(feed, targetPlatform).FirstOrDefault(e => e["Version"] == version);
            return entry == null ? NotFound() : PhysicalFile(Path.GetFullPath(entry["File"]), "application/octet-stream", Path.GetFileName(entry["File"]));
        }

        private IConfigurationSection Latest(string feed, string targetPlatform)
            => Entries(feed, targetPlatform).OrderByDescending(e => Version.TryParse(e["Version"], out var v) ? v : new Version()).FirstOrDefault();

        private IEnumerable<IConfigurationSection> Entries(string feed, string targetPlatform)
            => configuration.GetSection("Firmware").GetChildren().Where(e => e["Feed"] == feed && e["TargetPlatform"] == targetPlatform);
    }
}
