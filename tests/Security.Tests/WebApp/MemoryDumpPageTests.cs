/*
 * Checks the memory dump page of the time terminal web app. A dump file placed in the dumps folder
 * under the app's home is listed with a download link that carries its path in Base64, and that
 * link returns the file's text. A Base64 path pointing to a file in another folder is answered
 * with an error on the page instead of the file.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Security.Tests.WebApp
{
    /// <summary>The memory dump page (MemoryDump, 054 MemoryDumpService): its files are downloaded by their Base64 path.</summary>
    [Collection(nameof(TimeTerminalWebApp))]
    public sealed class MemoryDumpPageTests(TimeTerminalWebApp app)
    {
        [Fact]
        public async Task A_listed_dump_is_downloaded_and_a_file_of_another_folder_is_not()
        {
            var dumps = Directory.CreateDirectory(Path.Combine(app.HomeDir, "_capture", "memorydump", "dumps")).FullName;
            File.WriteAllText(Path.Combine(dumps, "20261612_120000_LORVENIA_ZTSimulator_ZT-SIM-1.dmp"), "dump");
            var browser = await app.LoggedIn();

            // The link is taken from the listing page itself, so the test does not depend on how
            // the page encodes the path in the URL.
            var link = Regex.Match((await browser.Get("/MemoryDump")).Body, "/MemoryDump/DownloadFile\\?filePathBase64=[^\"]+").Value;
            Assert.Equal("dump", (await browser.Get(link)).Body);

            // The path points to a file under the same home directory, only outside the dumps
            // folder.
            var other = Convert.ToBase64String(Encoding.UTF8.GetBytes(Path.Combine(app.HomeDir, "conf", "zeitserver.conf")));
            var page = await browser.Get("/MemoryDump/DownloadFile?filePathBase64=" + Uri.EscapeDataString(other));
            // The refusal comes back as a normal 200 page carrying a form error, not as an HTTP
            // error status, so the check reads page.Errors.
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Contains("path is not located in the memory dump directory (Parameter 'filePathBase64')", page.Errors);
        }
    }
}
