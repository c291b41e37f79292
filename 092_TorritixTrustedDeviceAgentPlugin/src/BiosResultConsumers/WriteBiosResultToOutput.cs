/*
 * Prints one console line per BIOS result with the numeric return code and its descriptive
 * meaning. When a captured image hash is present, the line also shows the SHA-256 hash.
 */
using System;
using System.Linq;
using Torritix.TrustedDevice.Common.CommandLine;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.ProducerConsumer;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS.BiosResultConsumers
{
    public class WriteBiosResultToOutput : Consumer<IResult>
    {
        public WriteBiosResultToOutput()
        {
        }

        protected override void HandleConsume(IResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            string message;
            if (result.CapturedImageSha256Hash == null)
            {
                message = $"{"BIOS Verification"}: {result.ReturnCode} ({ReturnValue.DescriptiveMeaning(result.ReturnCode)})";
            }
            else
            {
                var capturedImageHash = result.CapturedImageSha256Hash.ToArray();
                // BitConverter.ToString renders the bytes as hyphen-separated hex pairs, so bytes
                // 0x0A and 0xFF appear as "0A-FF".
                message = $"{"BIOS Verification"}: {result.ReturnCode} ({ReturnValue.DescriptiveMeaning(result.ReturnCode)}) with SHA256 hash {BitConverter.ToString(capturedImageHash)}";
            }
            Console.WriteLine(message);
        }
    }
}
