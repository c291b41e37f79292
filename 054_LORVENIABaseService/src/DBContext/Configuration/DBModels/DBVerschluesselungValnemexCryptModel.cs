using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels
{
    /// <summary>
    /// Hinterlegen des ValnemexKeys und Information das ValnemexCrypt verwendet wird.
    /// </summary>
    [Table("TAB_VERSCHLUESSELUNG_PHGCRYPT")]
    public class DBVerschluesselungValnemexCryptModel : DBDefaultModel
    {
        /// <summary>
        /// Schlüssel für die ValnemexCrypt- bzw. AES-Verschlüsselung.
        /// </summary>
        public string ValnemexCryptKey { get; set; }
        
        /// <summary>
        /// Einstellung, dass ValnemexCrypt verwendet wird.
        /// </summary>
        public bool IsValnemexCryptUsed { get; set; }
    }
}
