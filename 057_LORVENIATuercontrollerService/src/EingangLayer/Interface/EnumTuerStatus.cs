namespace LORVENIA.Tuercontroller.Service.EingangLayer.Interface
{
    /// <summary>
    /// Door states for the entrance logic; 0 is ready.
    /// </summary>
    public enum EnumTuerStatus
    {
        /// <summary>
        /// bereit
        /// </summary>
        Bereit = 0,

        /// <summary>
        /// freigegeben
        /// </summary>
        Freigegeben = 1,

        /// <summary>
        /// geöffnet
        /// </summary>
        Geoeffnet = 2,

        /// <summary>
        /// Tür wurde nicht freigegeben
        /// </summary>
        UnberechtigtOffen = 3
    }
}
