using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
    /// <summary>
    /// Reads the system configuration file.
    /// </summary>
    public interface ISystemConfigRepository
    {
        /// <summary>
        /// liest den Inhalt der system Datei 
        /// </summary>
        SystemConfigEntry GetSystemConfig();
    }
}
