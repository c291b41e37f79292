/*
 * Exercises the start-and-poll cycle of a dump download. A plain file name must end the run with
 * an error. A following download given the Base64 of the full path must end with the Base64 path
 * of a zip file that exists. Result polls the result until a condition holds, treats
 * ArgumentNullException as no run yet, and throws TimeoutException after 20 seconds.
 */
using System.Text;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace Security.Tests.BaseService
{
    [Collection(nameof(BaseServiceCollection))]
    public class MemoryDumpServiceTests(BaseServiceFixture fixture)
    {
        [Fact]
        public async Task DownloadDump_StartedWithAPlainFileName_EndsWithItsErrorAndTheNextDownloadRuns()
        {
            var dumps = Directory.CreateDirectory(Path.Combine(fixture.HomeDir, "_capture", "memorydump", "dumps")).FullName;
            var dumpFile = Path.Combine(dumps, "20261612_120000_LORVENIA_ZTSimulator_SIM-0001.dmp");
            File.WriteAllText(dumpFile, "dump");
            var service = fixture.Resolve<IMemoryDumpService>();

            // The page's poll waits for IsCompleted, then shows the error.
            service.StartDownloadDump(Path.GetFileName(dumpFile));
            await Result(service, r => r.IsCompleted && r.ErrorMessage != null);

            // The second run shows that a failed run does not block the next one; its argument is
            // the Base64 of the full path's UTF-8 bytes.
            service.StartDownloadDump(Convert.ToBase64String(Encoding.UTF8.GetBytes(dumpFile)));
            var zip = (await Result(service, r => r.IsCompleted && r.FilePathBase64 != null)).FilePathBase64;
            Assert.True(File.Exists(Encoding.UTF8.GetString(Convert.FromBase64String(zip))));
        }

        private static async Task<MemoryDumpResultModel> Result(IMemoryDumpService service, Func<MemoryDumpResultModel, bool> done)
        {
            // The delay sits in the loop's step, so the first check runs at once and later ones
            // follow every 200 ms until the deadline.
            for (var stopAt = DateTime.UtcNow.AddSeconds(20); DateTime.UtcNow < stopAt; await Task.Delay(200))
            {
                try
                {
                    var result = service.GetDownloadDumpResult();
                    if (done(result)) return result;
                }
                catch (ArgumentNullException)
                {
                    // no run has begun yet
                }
            }
            throw new TimeoutException("the download of the dump did not end");
        }
    }
}
