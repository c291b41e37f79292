namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum ProfilSignierungModeEnum
    {
        /// <summary>
        /// Disabled = 0 is the default value: profiles are taken unsigned.
        /// </summary>
        Disabled = 0,
        None = Disabled,
        Unsigniert = Disabled,
        Automatic = 1,
        Manual = 2,
        Manuel = Manual,
    }

    public enum ProfilSignierungScopeEnum
    {
        Allgemein = 0,

        /// <summary>
        /// Time management: the time-recording profile.
        /// </summary>
        ZW = 1,
        ZEProfil = ZW,
        /// <summary>
        /// Access control: the permission profile of the door controller.
        /// </summary>
        ZK = 2,
        Berechtigungsprofil = ZK,
        FreieZutrittsKarten = ZK,
    }
}
