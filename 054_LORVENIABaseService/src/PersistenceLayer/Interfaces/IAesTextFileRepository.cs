namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
    /// <summary>
    /// Stores the AES key in a text file. SetAesKey accepts null, and DeleteAesKey removes the
    /// current value.
    /// </summary>
    public interface IAesTextFileRepository
    {
        /// <summary>
        /// Stellt die Werkseinstellungen wieder her
        /// </summary>
        bool FactoryReset();

        /// <summary>
        /// Liest den AesKey aus der Datei
        /// </summary>
        string GetAesKey();

        /// <summary>
        /// Schreibt den aesKey in die Datei
        /// </summary>
        void SetAesKey(string? aesKey);

        /// <summary>
        /// Löscht den aktuell gesetzten Wert. 
        /// </summary>
        void DeleteAesKey();
    }
}
