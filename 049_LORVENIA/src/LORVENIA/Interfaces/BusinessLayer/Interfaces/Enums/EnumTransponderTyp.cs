namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumTransponderTyp
    {
        /// <summary>
        /// Values are explicit with gaps: there are no 8 or 11 to 13.
        /// </summary>
        Allgemein = 0,
        EM = 1,
        Hitag1 = 2,
        Hitag2 = 3,
        V4050 = 4,
        Legic = 5,
        Mifare_Classic = 6,
        Mifare_Desfire = 7,
        Legic_Advant_15693 = 9,
        Legic_Advant_14443 = 10,
        Legic_Advant_14443B = 14,
        Legic_Advant_Inside = 15,
        Legic_Advant_SonyFelica = 16
    }
}
