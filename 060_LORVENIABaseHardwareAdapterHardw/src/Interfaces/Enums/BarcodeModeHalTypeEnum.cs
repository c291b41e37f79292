/*
 * Lists the barcode scanner modes of the HAL, with Default (0) as the attribute's default value.
 */
using System.ComponentModel;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

    [DefaultValue(BarcodeModeHalTypeEnum.Default)]
    public enum BarcodeModeHalTypeEnum
    {
        Default = 0,
        KeypressWithEnter = 1,
        /// <summary>Scanner attached over USB (time terminal).</summary>
        USB = 2
    }
