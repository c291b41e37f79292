
namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels
{
    /// <summary>
    /// StartTimeAutoUpdate and EndTimeAutoUpdate are stored as strings, so their format is set by
    /// whoever writes them.
    /// </summary>
    public class DBFirmwareUpdateModel : DBDefaultModel
    {
        /// <summary>
        /// Auto-Update aktiviert.
        /// </summary>
        public bool IsEnabledAutoUpdate { get; set; }
        /// <summary>
        /// Beginn der Auto-Update Auslösung.
        /// </summary>
        public string StartTimeAutoUpdate { get; set; }
        /// <summary>
        /// Ende der Auto-Update Auslösung.
        /// </summary>
        public string EndTimeAutoUpdate { get; set; }
        /// <summary>
        /// Feed Name aus der FWU.
        /// </summary>
        public string FeedNameAutoUpdate { get; set; }
    }
}
