using DaldeLix.Common;
using Torritix.TrustedDevice.Agent.Plugin.ImageCapture.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.ImageStore.Interfaces;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS.Interfaces
{
    /// <summary>
    /// Contract for the BIOS manager plugin, which also serves as a data and telemetry provider.
    /// </summary>
    public interface IBiosManager:
        ITrustedDevicePluginBase,
        IFrameworkPlugin,
        IDataProvider,
        ITelemetryDataProvider
    {
        /// <summary>
        ///     Process BIOS and send results to Trusted Device server.
        /// </summary>
        /// <param name="runValidation">
        ///     Should BIOS be validated before results are sent.
        ///         true  - perform validation and then send the BIOS results
        ///         false - send the BIOS results without validation
        /// </param>
        /// <returns>
        ///     Tuple. 
        ///     Item1 - Trusted Device server response, including nonce.
        ///     Item2 - Recovery status code from recovery hypervisor.  Zero means recovery hypervisor ran. Non-zero means some sort of failure. Hypervsior retuns 9999 if it didn't find an entry for this system.
        ///     Item3 - Hex string representation of result byte code from recovery hypervisor when server's response could not be verified. Null otherwise.
        /// </returns>
        System.Tuple<BiosResultsResponse, ulong, string> ProcessBiosToServer(bool runValidation = true);

        /// <summary>
        ///     Given the args, process BIOS
        /// </summary>
        /// <param name="config">Agent configuration</param>
        /// <param name="commandParseResult">Result from parsing command line</param>
        /// <param name="imageCapture">BIOS image capturer.</param>
        /// <param name="imageStoreFactory">BIOS image store factory.</param>
        /// <returns>Result (object) of BIOS process</returns>
        Result ProcessBios(IBiosAgentConfig config, int commandParseResult, IBiosImageCapture imageCapture, IImageStoreFactory imageStoreFactory);

        /// <summary>
        ///     Performs server validation without capturinig or sending a BIOS image
        /// </summary>
        /// <returns>
        ///     Result (object) of BIOS process
        /// </returns>
        Result ValidateBios(); 
    }
}
