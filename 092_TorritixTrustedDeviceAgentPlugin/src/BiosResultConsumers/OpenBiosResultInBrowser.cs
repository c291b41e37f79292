/*
 * Opens the verification results page in the default browser for a consumed BIOS result. It does
 * so only when the result carries an API URL, the machine has a service tag, the return code is 0
 * or 1, and the agent is not running headless. The service tag is read once in the constructor and
 * reused for every result. A missing URL or tag is logged and skipped rather than thrown, and any
 * other return code is ignored without a log entry.
 */
using System;
using System.Diagnostics;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Factory;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.ProducerConsumer;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS.BiosResultConsumers
{
    public class OpenBiosResultInBrowser : Consumer<IResult>
    {
        /// <summary>
        /// Read once at construction from the system information factory; an empty tag makes every
        /// later HandleConsume call log a warning and return.
        /// </summary>
        private readonly string _serviceTag;
        private readonly bool _headless;
        private readonly ILogHelper _logHelper;

        public OpenBiosResultInBrowser(IBiosAgentConfig config, ILogHelper logHelper)
        {
            if (config == null)
            {
                throw new ArgumentNullException(nameof(config));
            }

            var systemInformationObj = new SystemInformationFactory(logHelper).Create();
            _serviceTag = systemInformationObj.ServiceTag;
            _headless = config.Headless;
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
        }

        protected override void HandleConsume(IResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            if (string.IsNullOrWhiteSpace(result.ApiUrl))
            {
                _logHelper.LogError($"{Name} - unable to open BIOS result in browser because API URL is invalid");
                return;
            }

            if (string.IsNullOrWhiteSpace(_serviceTag))
            {
                _logHelper.LogWarning($"{Name} - unable to open BIOS result in browser because service tag is invalid");
                return;
            }

            // Only codes 0 and 1 count as success here; every other code falls through the switch
            // with no action and no log entry.
            switch (result.ReturnCode)
            {
                //Success Codes
                case 0:
                case 1:
                    if (!_headless)
                    {
                        // ApiUrl is concatenated as is, so it must end with a path separator: an
                        // ApiUrl of "X/" and tag "ABC" give "X/bios/results?serviceTag=ABC".
                        var resultUrl = result.ApiUrl + "bios/results?serviceTag=" + _serviceTag;
                        _logHelper.LogInfo("Launching browser to display results " + resultUrl);
                        Process.Start(resultUrl);
                    }
                    else
                    {
                    _logHelper.LogVerbose($"{Name} - unable to open BIOS result in browser when headless is defined");
                    }
                    break;
            }
        }
    }
}
