/*
 * Keeps the nameserver entries as one JSON array in a file and rewrites the whole array on every
 * change. Each change reads the current list through GetAll, filters it and writes it back through
 * JsonFileStore. An entry is identified by its Description, compared case-insensitively, together
 * with its Position.
 */
using System;
using System.IO;
using System.Linq;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    /// <summary>
    /// The DNS servers per interface (Description holds the interface name) in nameserver.json of the
    /// system configuration directory.
    /// </summary>
    public class NameserverJSONFileRepository : INameserverRepository
    {
        private readonly IModelConfiguration _Configuration;
        private readonly string _FilePath;

        public NameserverJSONFileRepository(IModelConfiguration configuration)
        {
            _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _FilePath = Path.Combine(configuration.SystemConfigFilesPath, "nameserver.json");
        }

        public bool FactoryReset() => JsonFileStore.FactoryReset(_FilePath, _Configuration.DefaultSystemConfigFilesPath);

        /// <summary>
        /// A missing file, or a file whose JSON is null, reads as an empty array.
        /// </summary>
        public NameserverModel[] GetAll() => JsonFileStore.Read(_FilePath, Array.Empty<NameserverModel>());

        public NameserverModel AddOrEdit(NameserverModel dnsModel)
        {
            if (dnsModel == null) throw new ArgumentNullException(nameof(dnsModel));

            // Any entry with the same interface and position is removed and the new one is
            // appended. An edited entry therefore moves to the end. For example, editing (eth0, 1)
            // in [(eth0, 1), (eth0, 2)] gives [(eth0, 2), (eth0, 1)].
            var all = GetAll().Where(n => !IsSame(n, dnsModel)).Append(dnsModel).ToArray();
            JsonFileStore.Write(_FilePath, all);
            return dnsModel;
        }

        public void DeleteAll(string? interfaceName = null)
        {
            // Without an interface name the file becomes an empty array. With a name, only that
            // interface's entries are removed, ignoring case. The file is written even when
            // nothing matched.
            JsonFileStore.Write(_FilePath, interfaceName == null
                ? Array.Empty<NameserverModel>()
                : GetAll().Where(n => !string.Equals(n.Description, interfaceName, StringComparison.OrdinalIgnoreCase)).ToArray());
        }

        public void Delete(NameserverModel dnsModel)
        {
            if (dnsModel == null) throw new ArgumentNullException(nameof(dnsModel));

            // Only Description and Position of the argument are used. When nothing matches, the
            // unchanged list is still written back.
            JsonFileStore.Write(_FilePath, GetAll().Where(n => !IsSame(n, dnsModel)).ToArray());
        }

        /// <summary>
        /// Description is compared ignoring case, so "ETH0" at position 1 is the same entry as
        /// "eth0" at position 1.
        /// </summary>
        private static bool IsSame(NameserverModel a, NameserverModel b) =>
            string.Equals(a.Description, b.Description, StringComparison.OrdinalIgnoreCase) && a.Position == b.Position;
    }
}
