/*
 * Stores, reads and deletes one key string in a fixed text file of the data directory. A blank key
 * and a factory reset both delete the file, and FactoryReset always reports success.
 */
using System;
using System.IO;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    /// <summary>
    /// The AES key for writing DORDALIX cards, kept as text in DORDALIX.aeskey.txt of the data
    /// directory.
    /// </summary>
    public class AesTextFileRepository : IAesTextFileRepository
    {
        private readonly string _FilePath;

        public AesTextFileRepository(IModelConfiguration configuration)
        {
            if (configuration == null) throw new ArgumentNullException(nameof(configuration));
            _FilePath = Path.Combine(configuration.DataDirPath, "DORDALIX.aeskey.txt");
        }

        public bool FactoryReset()
        {
            DeleteAesKey();
            return true;
        }

        /// <summary>
        /// A missing file reads as null. The text is trimmed, so surrounding whitespace or a
        /// trailing newline never becomes part of the key.
        /// </summary>
        public string GetAesKey() => File.Exists(_FilePath) ? File.ReadAllText(_FilePath).Trim() : null;

        public void SetAesKey(string? aesKey)
        {
            // Null or whitespace deletes the file instead of writing an empty key, so GetAesKey
            // then returns null.
            if (string.IsNullOrWhiteSpace(aesKey))
            {
                DeleteAesKey();
                return;
            }

            // Creates the data directory if needed. WriteAllText replaces any earlier key
            // completely.
            Directory.CreateDirectory(Path.GetDirectoryName(_FilePath)!);
            File.WriteAllText(_FilePath, aesKey.Trim());
        }

        public void DeleteAesKey()
        {
            if (File.Exists(_FilePath))
            {
                File.Delete(_FilePath);
            }
        }
    }
}
