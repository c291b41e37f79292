using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell mit den Speichergrößen
    /// </summary>
    public class MemoryDumpModel : StandardModel
    {
        /// <summary>
        /// der Dateiname ohne Pfad
        /// </summary>
        public string? FileName { get; set; }

        /// <summary>
        /// der Dateipfad base64-kodiert
        /// </summary>
        public string? FilePathBase64 { get; set; }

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
