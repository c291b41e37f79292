namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    /// <summary>
    /// IdentMedium Typen
    /// </summary>
    public enum EnumIdentMediumTyp
    {
        /// <summary>
        /// Transponder
        /// </summary>
        Transponder = 1,

        /// <summary>
        /// Finger
        /// </summary>
        Finger = 2,

        /// <summary>
        /// PinVerifikation
        /// </summary>
        PinVerifikation = 3,

        /// <summary>
        /// PinIdentifikation
        /// </summary> 
        PinIdentifikation = 4
    }
}
