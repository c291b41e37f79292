/*
 * Checks that the console reads the last BIOS verification status from the agent, with the IPC
 * client replaced by a mock serving that status as JSON.
 */
using System;
using Newtonsoft.Json;
using Torritix.TrustedDevice.LocalConsole.Common;
using Torritix.TrustedDevice.LocalConsole.Common.DataObjects;
using Security.Tests.Net48.UX;
using BiosPayload = Torritix.TrustedDevice.Common.DataObjects.BiosPayload;
using BiosResultsResponse = Torritix.TrustedDevice.Common.DataObjects.BiosResultsResponse;
using Result = Torritix.TrustedDevice.Common.DataObjects.Result;

namespace Security.Tests.Net48.TrustedDevice
{
    /// <summary>
    /// The console reading the last BIOS verification status the agent's BIOS manager (092) reported.
    /// </summary>
    [Collection("WinForms")]
    public sealed class BiosVerificationStatusTests : IDisposable
    {
        /// <summary>
        /// Clears the mock after each test so other tests in the WinForms collection talk to the
        /// real client.
        /// </summary>
        public void Dispose() => IpcServiceClientCommon.UseMock(null);

        [Fact]
        public void The_console_reads_the_correlation_id_of_the_last_bios_verification()
        {
            // The result as the BIOS manager builds and reports it.
            var result = new Result
            {
                ReturnCode = 0, ImageId = "img-1", BiosVersion = "1.2.3",
                ServerResponseData = new BiosResultsResponse { Payload = new BiosPayload { ServiceTag = "ABC1234", VerificationResult = true } }
            };
            // The correlation id is computed from the result and a fixed UTC time, so the expected
            // value does not depend on when the test runs.
            result.CorrelationId = Result.GetCorrelationID(result, new DateTime(2026, 12, 13, 10, 0, 0, DateTimeKind.Utc));
            // The mock serves the result as indented JSON, as the last status the console asks
            // for.
            IpcServiceClientCommon.UseMock(new FakeIpcClient { LastStatusJson = JsonConvert.SerializeObject(result, Formatting.Indented) });

            var status = new CommonIPCMethods().GetLastStatusBVResult();

            Assert.Equal(result.CorrelationId, status.CorrelationId);
            Assert.Equal("img-1", status.ImageId);
        }
    }
}
