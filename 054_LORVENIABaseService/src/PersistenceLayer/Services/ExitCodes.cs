namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    /// <summary>
    /// Exit codes of the system_helper script beside 0 (success).
    /// </summary>
    public enum ExitCodes
    {
        OsVersionNotSupported = 10,
        TcpDumpStopNoProcessFound = 11,
    }
}
