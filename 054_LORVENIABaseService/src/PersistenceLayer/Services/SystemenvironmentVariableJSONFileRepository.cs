/*
 * Keeps the environment variables as one JSON array in a file and rewrites the whole array on each
 * change through JsonFileStore. Variables are identified by Name, compared ordinally, so PATH and
 * Path are separate entries. FactoryReset copies the default file of the same name, or deletes the
 * file when there is none.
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
    /// The environment variables the system sets for the application, kept in
    /// environment_variables.json of the system configuration directory.
    /// </summary>
    public class SystemenvironmentVariableJSONFileRepository : ISystemenvironmentVariableRepository
    {
        private readonly IModelConfiguration _Configuration;
        private readonly string _FilePath;

        public SystemenvironmentVariableJSONFileRepository(IModelConfiguration configuration)
        {
            _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _FilePath = Path.Combine(configuration.SystemConfigFilesPath, "environment_variables.json");
        }

        public bool FactoryReset() => JsonFileStore.FactoryReset(_FilePath, _Configuration.DefaultSystemConfigFilesPath);

        /// <summary>
        /// A missing file, or a file whose JSON is null, reads as an empty array.
        /// </summary>
        public SystemenvironmentVariableModel[] GetAll() => JsonFileStore.Read(_FilePath, Array.Empty<SystemenvironmentVariableModel>());

        /// <summary>
        /// Returns null when no variable has that exact name. If the file holds duplicates, the
        /// first one wins.
        /// </summary>
        public SystemenvironmentVariableModel Get(string name) =>
            GetAll().FirstOrDefault(v => string.Equals(v.Name, name, StringComparison.Ordinal));

        public SystemenvironmentVariableModel AddOrEdit(SystemenvironmentVariableModel variableModel)
        {
            // A null model and a blank name both throw ArgumentNullException naming variableModel.
            if (string.IsNullOrWhiteSpace(variableModel?.Name)) throw new ArgumentNullException(nameof(variableModel));

            // The entry with the same name is removed and the new one is appended, so an edited
            // variable moves to the end. For example, editing A in [A, B] gives [B, A].
            JsonFileStore.Write(_FilePath, GetAll().Where(v => v.Name != variableModel.Name).Append(variableModel).ToArray());
            return variableModel;
        }

        public void Delete(SystemenvironmentVariableModel variableModel)
        {
            if (variableModel == null) throw new ArgumentNullException(nameof(variableModel));

            // Only Name is compared, so the value of the argument does not matter. When nothing
            // matches, the unchanged list is still written back.
            JsonFileStore.Write(_FilePath, GetAll().Where(v => v.Name != variableModel.Name).ToArray());
        }
    }
}
