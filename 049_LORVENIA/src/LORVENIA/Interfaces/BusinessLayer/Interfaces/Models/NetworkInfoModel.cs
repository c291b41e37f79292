namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// Hardware presence and activity are separate flags. An active flag only makes sense when the
    /// matching hardware flag is true.
    /// </summary>
    public class NetworkInfoModel : StandardModel
    {
        /// <summary>
        /// ob WLAN-Hardware vorhanden ist
        /// </summary>
        public bool IsWlanHwAvailable { get; set; }

        /// <summary>
        /// ob Mobilfunk-Hardware vorhanden ist
        /// </summary>
        public bool IsMobileHwAvailable { get; set; }

        /// <summary>
        /// ob WLAN aktiv ist
        /// </summary>
        public bool IsWlanActive { get; set; }

        /// <summary>
        /// ob Mobilfunk aktiv ist
        /// </summary>
        public bool IsMobileActive { get; set; }
    }
}
