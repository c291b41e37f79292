/*
 * Names the IO box types. Kein (0) is the attribute default, while Unknown sits at -1 below it.
 */
using System.ComponentModel;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

[DefaultValue(IoBoxHalTypeEnum.Kein)]
public enum IoBoxHalTypeEnum
{
    Unknown = -1,
    Kein = 0,
    IOBox_2Di2Do = 1,
    IOBoxRS485_4Di2Do = 2,
    IOControllerRS485_4Di4Do = 3,
    IOControllerRS485_2Di2Do = 4,
    TSE201 = 5
}
