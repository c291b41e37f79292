/*
 * Gives a device's connection state. Disconnected is 0 and the default, so Connected implicitly
 * takes 1.
 */
using System.ComponentModel;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

    [DefaultValue(EventGeraeteStatusHalSubTypeEnum.Disconnected)]
    internal enum EventGeraeteStatusHalSubTypeEnum
    {
        Disconnected = 0,
        Connected
    }
