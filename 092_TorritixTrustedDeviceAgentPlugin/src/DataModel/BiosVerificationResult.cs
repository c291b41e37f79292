/*
 * A plain data holder with no logic, carrying a BiosResultsResponse, a BIOS start address, an API
 * URL and SHA-512/SHA-256 flags.
 */
using Torritix.TrustedDevice.Common.DataObjects;
using System;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS.DataModel
{
    public class BiosVerificationResult
    {
        public BiosResultsResponse Response { get; set; }

        public UInt64 BiosStartAddress { get; set; }

        /// <summary>
        /// API Comms URL
        /// </summary>
        public string ApiUrl { get; set; }

        public bool Sha512Available { get; set; }

        /// <summary>
        /// This flag is independent of Sha512Available, so the two can be set in any combination.
        /// </summary>
        public bool Sha512Failed { get; set; }

        /// <summary>
        /// Is SHA256 checking enabled
        /// </summary>
        public bool Sha256Available { get; set; }
    }
}
