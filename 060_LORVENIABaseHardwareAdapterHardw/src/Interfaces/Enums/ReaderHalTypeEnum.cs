using System.ComponentModel;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
/// <summary>
/// Art der unterstützten Lesertechnologie
/// </summary>
[DefaultValue(ReaderHalTypeEnum.Unknown)]
public enum ReaderHalTypeEnum
{
    /// <summary>
    /// Unknown is -1 and None is 0. "Not determined" and "no reader" are distinct states, and the
    /// declared default is Unknown rather than the zero value.
    /// </summary>
    Unknown = -1,
    None = 0,                   // Kein Leser
    KHz125 = 1,                 // 125 kHz
    MifareClassic1k = 2,        // Mifare Classic
    LegicPrime = 3,             // Legic Prime 1k/4k
    LegicAdvant = 4,            // Legic Advant (alt)
    MifareDesfireEV1 = 5,      // MifareDesfire
    LegicAdvant4000 = 6,        // Legic Advant (neu)
    CipurseNxpBasis = 7,        // Cipurse, Plattform NXP Basis
    CipurseAdvantBasis = 8,     // Cipurse, Plattform Advant Basis
    LegicAdvant6300 = 9         // Legic Advant 6300
}
