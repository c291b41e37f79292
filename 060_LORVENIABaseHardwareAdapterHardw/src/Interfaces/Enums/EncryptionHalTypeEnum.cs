/*
 * Selects the HAL encryption mode: Disabled (0, the default), Crypt8 (1) or Crypt16 (2).
 */
using System.ComponentModel;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

    [DefaultValue(EncryptionHalTypeEnum.Disabled)]
    public enum EncryptionHalTypeEnum
    {
        Disabled = 0,
        Crypt8 = 1,
        Crypt16 = 2
    }
