namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// FileContents holds gzip-compressed JSON bytes, not plain text; decompress it before parsing.
    /// </summary>
    public class BackupFile
    {
        /// <summary>
        /// der Dateiname (ohne Pfad) des Backups
        /// </summary>
        public string? FileName { get; set; }

        /// <summary>
        /// der Dateiinhalt als json.gz
        /// </summary>
        public byte[]? FileContents { get; set; }
    }
}
