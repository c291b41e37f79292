namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings
{
    public enum EnumEinstellungScope
    {
        /// <summary>
        /// Allgemein is first, so it is the default value 0.
        /// </summary>
        Allgemein,
        ZW,
        ZK
    }
}
