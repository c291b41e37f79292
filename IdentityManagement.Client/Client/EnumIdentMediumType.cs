namespace IdentityManagement.Client
{
    /// <summary>
    /// Kinds of identification media the IdentityManagement service knows; its identmedium models carry
    /// the name as text (IdmIdentmediumModel.Type). A plain transponder is the default.
    /// </summary>
    public enum EnumIdentMediumType
    {
        Transponder = 0,
        HID = 1,
        Legic = 2,
        Mifare = 3,
        FabrikVisuellCode128 = 4
    }
}
