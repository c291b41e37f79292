/*
 * Names the kind of ident medium reported in a read event. Medium types count up from Allgemein
 * (0) to BLE_Mada_CeVo (20). PIN and CloseRadioConnection sit apart at 111 and 112, and
 * ErrorReceive and ErrorTransmit at 224 and 225.
 */
namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

    public enum EventIdentmediumReadHalSubTypeEnum
    {
        Allgemein = 0,
        EM = 1,
        Hitag1 = 2,
        Hitag2 = 3,
        V4050 = 4,
        Legic = 5,
        Mifare_Classic = 6,
        Mifare_Desfire = 7,
        Fingerprint = 8,
        Legic_Advant_15693 = 9,
        Legic_Advant_14443 = 10,
        ValnemexUnbekannt = 11,
        SerialInterface = 12,
        Magnet = 13,
        Legic_Advant_14443B = 14,
        Legic_Advant_Inside = 15,
        Legic_Advant_SonyFelica = 16,
        CipruseIso14443_4 = 17,
        BLE = 18,
        Legic_Neon_File = 19,
        BLE_Mada_CeVo = 20,
        PIN = 111,
        CloseRadioConnection = 112,
        ErrorReceive = 224,
        ErrorTransmit = 225
    }
