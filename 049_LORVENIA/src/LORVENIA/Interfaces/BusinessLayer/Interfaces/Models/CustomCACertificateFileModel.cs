namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell einer CA-Zertifikat-Datei
    /// </summary>
    public class CustomCACertificateFileModel
    {
        /// <summary>
        /// The raw file bytes travel in FileContent, and nothing in this type checks that they form
        /// a certificate.
        /// </summary>
        public string? FileName { get; set; }
        public byte[]? FileContent { get; set; }
    }
}
