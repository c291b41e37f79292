namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
    /// <summary>
    /// Edit returns a string after the host name change.
    /// </summary>
    public interface IHostnameRepository
    {
        /// <summary>
        /// Ändert den Hostnamen des aktuellen Moduls
        /// </summary>
        string Edit(string hostName);

        /// <summary>
        /// Stellt die Werkseinstellungen wieder her
        /// </summary>
        bool FactoryReset();
    }
}
