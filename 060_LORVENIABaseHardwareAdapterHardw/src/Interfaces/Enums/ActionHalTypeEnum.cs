using System.ComponentModel;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

    /// <summary>
    /// Port_disable is 0, so default(ActionHalTypeEnum) also disables the port. Infinite is
    /// negative and CloseRadioConnection is 64, so the values are not contiguous and must not be
    /// iterated as a range.
    /// </summary>
    [DefaultValue(ActionHalTypeEnum.Port_disable)]
    public enum ActionHalTypeEnum
    {
        Infinite = -1,
        Port_disable = 0,
        Port_enable = 1,
        Port_sequenz = 2,
        CloseRadioConnection = 64,

        // The actions of the time terminal's beeper and relay (HardwareAdapterZT): an undefined
        // count runs without end like Infinite; a short pulse, the test blink and the double blink.
        Undefined = Infinite,
        ShortIn = 3,
        BlinkModuleTest = 4,
        BlinkModuleDuo = 5
    }
