/*
 * Holds one image identifier, which Json.NET serializes under the key "imageId" and which either
 * constructor can set.
 */
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOSServer
{
    public class BiosImageId
    {
        [JsonProperty("imageId")]
        public string ImageId { get; set; }

        public BiosImageId() { }

        public BiosImageId(string imageId)
        {
            ImageId = imageId;
        }
    }
}
