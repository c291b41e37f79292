using System.IO;
using System.Linq;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The certificate files a firmware upload prepared, and the result of installing them.
    /// </summary>
    public class UpdateCertificatesViewModel
    {
        public string[] FileNames { get; set; } = new string[0];

        /// <summary>
        /// Null until an installation ran.
        /// </summary>
        public bool? IsExecutedSuccessful { get; set; }

        public static UpdateCertificatesViewModel Create(bool? isExecutedSuccessful = null, FileInfo[] preparedFiles = null)
        {
            return new UpdateCertificatesViewModel
            {
                IsExecutedSuccessful = isExecutedSuccessful,
                FileNames = (preparedFiles ?? new FileInfo[0]).Select(f => f.Name).ToArray()
            };
        }
    }
}
