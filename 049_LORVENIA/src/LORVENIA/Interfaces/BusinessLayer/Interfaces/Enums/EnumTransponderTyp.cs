namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumTransponderTyp
    {
        /// <summary>
        /// Values are explicit with gaps: there are no 8 or 11 to 13. Unknown media are reported as
        /// 0.
        /// </summary>
        Allgemein = 0,
        Unknown = Allgemein,
        EM = 1,
        Hitag1 = 2,
        Hitag2 = 3,
        V4050 = 4,
        Legic = 5,
        LEGIC_PRIME = Legic,
        Mifare_Classic = 6,
        Mifare_Desfire = 7,
        Legic_Advant_15693 = 9,
        Legic_Advant_14443 = 10,
        LEGIC_ADVANT = Legic_Advant_14443,
        Legic_Advant_14443B = 14,
        Legic_Advant_Inside = 15,
        Legic_Advant_SonyFelica = 16,
        DOM_4 = 20,
        DOM_4_PRIME = 21,
        DOM_4_LEGIC_ADVANT = 22,
        DOM_4_LEGIC_ADVANT_CTC = 23,
        DOM_5_LEGIC_ADVANT = 24,
        DOM_5_LEGIC_ADVANT_CTC = 25,
        DOM_5_LEGIC_ADVANT_EV2 = 26,
    }
}
