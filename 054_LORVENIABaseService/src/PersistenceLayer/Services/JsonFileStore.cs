using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    /// <summary>
    /// Reads and writes the small JSON files of the repositories below the device's configuration
    /// directories; a missing file reads as the default value.
    /// </summary>
    internal static class JsonFileStore
    {
        private static readonly object _FileLock = new object();

        public static T Read<T>(string filePath, T defaultValue = default)
        {
            lock (_FileLock)
            {
                if (!File.Exists(filePath))
                {
                    return defaultValue;
                }

                return JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath, Encoding.UTF8)) ?? defaultValue;
            }
        }

        public static void Write<T>(string filePath, T value)
        {
            lock (_FileLock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filePath)!);
                File.WriteAllText(filePath, JsonConvert.SerializeObject(value, Formatting.Indented), Encoding.UTF8);
            }
        }

        /// <summary>
        /// Copies the factory file of the same name from <paramref name="defaultDirectoryPath"/>, or
        /// deletes the file when there is none.
        /// </summary>
        public static bool FactoryReset(string filePath, string defaultDirectoryPath)
        {
            lock (_FileLock)
            {
                var defaultFilePath = Path.Combine(defaultDirectoryPath, Path.GetFileName(filePath));
                if (File.Exists(defaultFilePath))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath)!);
                    File.Copy(defaultFilePath, filePath, true);
                }
                else if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                return true;
            }
        }
    }
}
