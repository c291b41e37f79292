using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Common.Extensions
{
    /// <summary>
    /// Object helpers.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// The object as indented JSON.
        /// </summary>
        public static string ToIndentedString(this object value)
        {
            return JsonConvert.SerializeObject(value, Formatting.Indented);
        }
    }
}
