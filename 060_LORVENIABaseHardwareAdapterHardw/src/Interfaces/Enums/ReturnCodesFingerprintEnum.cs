/*
 * Returned by IFingerprintLibrary.Match: Error 0, Success 1, Match 2, NoMatch 3.
 */
namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

public enum ReturnCodesFingerprintEnum
{
    Error = 0,
    Success = 1,
    Match = 2,
    NoMatch = 3
}
