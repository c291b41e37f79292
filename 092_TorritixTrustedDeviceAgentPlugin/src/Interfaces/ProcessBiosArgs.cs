/*
 * Bundles the four inputs that IBiosManager.ProcessBios takes so they can be passed around as one
 * value.
 */
using Torritix.TrustedDevice.Agent.Plugin.ImageCapture.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.ImageStore.Interfaces;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS.Interfaces
{
    /// <summary>
    /// Being a struct, it is copied on assignment, and a default instance holds null references and
    /// a parse result of 0.
    /// </summary>
    public struct ProcessBiosArgs
    {
        public IBiosAgentConfig Config { get; set; }
        public int CommandParseResult { get; set; }
        public IBiosImageCapture ImageCapture { get; set; }
        public IImageStoreFactory ImageStoreFactory { get; set; }

        public ProcessBiosArgs(IBiosAgentConfig config, int commandParseResult, IBiosImageCapture imageCapture, IImageStoreFactory imageStoreFactory)
        {
            Config = config;
            CommandParseResult = commandParseResult;
            ImageStoreFactory = imageStoreFactory;
            ImageCapture = imageCapture;
        }
    }
}
