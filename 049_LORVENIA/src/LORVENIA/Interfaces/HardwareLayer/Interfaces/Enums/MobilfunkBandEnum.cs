namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    /// <summary>
    /// Unknown is -1, so it stays apart from the default 0, which means an invalid network.
    /// </summary>
    public enum MobilfunkBandEnum
    {
        /// <summary>
        /// Netzstatus unbekannt
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Netzwerk ungültig
        /// </summary>
        InvalidNetwork = 0,

        /// <summary>
        /// GSM, EDGE, etc.
        /// </summary>
        Gsm2G = 1,
        GSM = Gsm2G,

        /// <summary>
        /// UTRAN, etc.
        /// </summary>
        WcdmaUmts3G = 2,

        /// <summary>
        /// TD-SCDMA (China)
        /// </summary>
        TdscdmaUmts = 3,

        /// <summary>
        /// LTE
        /// </summary>
        Lte = 4,

        /// <summary>
        /// Cat-M1 (eMTC bzw. LTE-M)
        /// </summary>
        EMtcLteM = 5,

        /// <summary>
        /// NB-IoT
        /// </summary>
        NBIoT = 6,

        /// <summary>
        /// cdma 2000
        /// </summary>
        Cdma = 7,

        /// <summary>
        /// EVDO
        /// </summary>
        Evdo = 8

    }
}
