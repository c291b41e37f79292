/*
 * Wraps a single nullable host name string.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    public class HostnameModel
    {
        /// <summary>
        /// Hostname
        /// </summary>
        public string? Hostname { get; set; }
    }
}
