/*
 * Holds the frontend start page, exchanged in JSON under the key QMLStartPage.
 */
using System;
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models
{
    public class FrontendConfigurationHalModel
    {
        [JsonRequired]
        [JsonProperty("QMLStartPage")]
        public string StartPage { get; set; }

        /// <summary>
        /// Rejects null, empty or whitespace input with ArgumentNullException, so " " throws too;
        /// deserialization skips this check and only enforces presence.
        /// </summary>
        public static FrontendConfigurationHalModel Create(string startPage)
        {
            if (string.IsNullOrWhiteSpace(startPage))
            {
                throw new ArgumentNullException(nameof(startPage));
            }

            return new FrontendConfigurationHalModel { StartPage = startPage };
        }
    }
}
