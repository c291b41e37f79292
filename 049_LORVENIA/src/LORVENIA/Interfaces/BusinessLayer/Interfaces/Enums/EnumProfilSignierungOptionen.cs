namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum ProfilSignierungModeEnum
    {
        /// <summary>
        /// Disabled = 0 is the default value.
        /// </summary>
        Disabled = 0,
        Automatic = 1,
        Manual = 2,
    }

    public enum ProfilSignierungScopeEnum
    {
        Allgemein = 0,

        ZW = 1,
        ZK = 2,
    }
}
