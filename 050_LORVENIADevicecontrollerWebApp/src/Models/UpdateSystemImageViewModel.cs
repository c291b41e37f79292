using System.IO;
using System.Linq;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The system image files a firmware upload prepared.
    /// </summary>
    public class UpdateSystemImageViewModel
    {
        public string[] FileNames { get; set; } = new string[0];

        public static UpdateSystemImageViewModel Create(FileInfo[] preparedFiles = null)
        {
            return new UpdateSystemImageViewModel { FileNames = (preparedFiles ?? new FileInfo[0]).Select(f => f.Name).ToArray() };
        }
    }
}
