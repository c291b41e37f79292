namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell der Information über ein eigenes CA-Zertifikat (wird im System verwendet)
    /// </summary>
    public class CustomCACertificateModel : StandardModel
    {
        /// <summary>
        /// der Dateiname
        /// </summary>
        public string? FileName { get; set; }
    }
}
