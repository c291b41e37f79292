namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

/// <summary>
/// Unknown (0) is what an unset field yields.
/// </summary>
public enum DisplayHalTypeEnum
    {
        Unknown = 0,
        Res480_272 = 1,
        Res800_480 = 2
    }
