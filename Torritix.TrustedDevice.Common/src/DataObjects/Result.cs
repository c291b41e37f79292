using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.DataObjects
{
    /// <summary>
    /// Result of a BIOS verification run, as handed to the result consumers and the console.
    /// </summary>
    public class Result : IResult
    {
        public int ReturnCode { get; set; }

        public BiosResultsResponse ServerResponseData { get; set; }

        public ulong BiosStartAddress { get; set; }

        public string ApiUrl { get; set; }

        public string CapturedImageFilePath { get; set; }

        public bool CapturedImageIsNew { get; set; }

        public IEnumerable<byte> CapturedImageSha256Hash { get; set; }

        public string BiosVersion { get; set; }

        public string ImageId { get; set; }

        public string CorrelationId { get; set; }

        public BiosLatestVersion BiosLatestVersion { get; set; }

        public bool OutOfDateBiosVersion { get; set; }

        public int NumberOfVersionsBehind { get; set; }

        /// <summary>
        /// Id that ties the telemetry of a run to the server's result: a hash of the service tag, the image id
        /// and the server's time of the result.
        /// </summary>
        public static string GetCorrelationID(IResult result, DateTime serverTime)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            var text = string.Join("|", result.ServerResponseData?.ServiceTag ?? string.Empty, result.ImageId ?? string.Empty,
                serverTime.ToString("o", CultureInfo.InvariantCulture));
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                return new Guid(new ArraySegment<byte>(hash, 0, 16).ToArray()).ToString();
            }
        }
    }
}
