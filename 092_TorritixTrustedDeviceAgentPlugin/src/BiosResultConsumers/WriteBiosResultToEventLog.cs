/*
 * Forwards each consumed BIOS result to the BIOS event logger. Code 0 is logged as a success and
 * any other code as an error, and an out-of-date BIOS flag adds a separate event on top of either.
 */
using System;
using Torritix.TrustedDevice.Agent.Plugin.BIOS.Interfaces;
using Torritix.TrustedDevice.Common.CommandLine;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.ProducerConsumer;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS.BiosResultConsumers
{
    public class WriteBiosResultToEventLog : Consumer<IResult>
    {
        private readonly IBiosWindowsEventLogger _biosWindowsEventLogger;

        public WriteBiosResultToEventLog(IBiosWindowsEventLogger biosWindowsEventLogger)
        {
            _biosWindowsEventLogger = biosWindowsEventLogger ?? throw new ArgumentNullException(nameof(biosWindowsEventLogger));
        }

        protected override void HandleConsume(IResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            //Success vs Error
            if (result.ReturnCode == 0)
            {
                _biosWindowsEventLogger.LogSuccess(result);
            }
            else
            {
                // Only 0 is treated as success here, so a return code of 1, which the other
                // consumers accept as success, is written as an error.
                _biosWindowsEventLogger.LogError(result);
            }

            // Checked independently of the return code, so one result can raise two events.
            if (result.OutOfDateBiosVersion)
            {
                _biosWindowsEventLogger.LogOutOfDateBiosVersion(result);
            }
        }
    }
}
