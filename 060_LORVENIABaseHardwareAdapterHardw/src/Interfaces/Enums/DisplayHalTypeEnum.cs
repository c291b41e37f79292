namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

/// <summary>
/// Unknown (0) is what an unset field yields.
/// </summary>
public enum DisplayHalTypeEnum
    {
        Unknown = 0,
        Res480_272 = 1,
        Res800_480 = 2,
        /// <summary>The display is a window on a PC (the simulator).</summary>
        ExternalPc = 3
    }
