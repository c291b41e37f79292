/*
 * HAL module states, counting up implicitly from Created (0) to Suspend (3).
 */
namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

public enum ModuleStateHalTypeEnum
    {
        Created = 0,
        Running,
        WaitingToRun,
        Suspend
    }
