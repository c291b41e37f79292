using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels
{
    /// <summary>
    /// zugriff auf tabelle TAB_MESSAGES
    /// </summary>
    [Table("TAB_MESSAGES")]
    public class DBMessageModel : DBDefaultModel
    {
        /// <summary>
        /// message to display
        /// </summary>
        [Required]
        public string Message { get; set; }
        /// <summary>
        /// message type (info, warning, etc.)
        /// </summary>
        [Required]
        public string Type { get; set; }
        /// <summary>
        /// message is permanent
        /// </summary>
        [Required]
        public bool IsPermanent { get; set; }
        /// <summary>
        /// have been sended at 
        /// </summary>
        [Required]
        public DateTime Sended { get; set; }
        /// <summary>
        /// reference of mitarbeiter
        /// </summary>
        public Guid RefIdMitarbeiter { get; set; }
    }
}
