using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels
{
    /// <summary>
    /// Datenbankmodel für Systemeinstellungen.
    /// </summary>
    [Table("TAB_SYSTEM")]
    public class DBSystemModel : DBDefaultModel
    {
        /// <summary>
        /// Wandleranzeige
        /// </summary>
        public string DeviceNameZT { get; set; }
        /// <summary>
        /// Wandleranzeige
        /// </summary>
        public string StandortZT { get; set; }
        /// <summary>
        /// Türcontroller
        /// </summary>
        public string DeviceNameTC { get; set; }
        /// <summary>
        /// Türcontroller
        /// </summary>
        public string StandortTC { get; set; }
    }
}
