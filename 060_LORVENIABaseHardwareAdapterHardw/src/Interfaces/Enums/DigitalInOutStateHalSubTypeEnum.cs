/*
 * Holds a digital in/out state as a uint: Geschlossen (0, the default) or Geoeffnet (1).
 */
using System.ComponentModel;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

[DefaultValue(DigitalInOutStateHalSubTypeEnum.Geschlossen)]
internal enum DigitalInOutStateHalSubTypeEnum : uint
    {
        Geschlossen = 0,
        Geoeffnet = 1
    }
