using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// Unlike MemoryDumpModel, FileName here holds the file path, not a bare name.
    /// </summary>
    public class NetworkTcpDumpModel : StandardModel
    {
        /// <summary>
        /// der Dateipfad der Datei
        /// </summary>
        public string? FileName { get; set; }

        /// <summary>
        /// das Datum der letzten Änderung
        /// </summary>
        public DateTimeOffset FileLastWriteTime { get; set; }

        /// <summary>
        /// die Länge in Byte
        /// </summary>
        public long FileLength { get; set; }
    }
}
