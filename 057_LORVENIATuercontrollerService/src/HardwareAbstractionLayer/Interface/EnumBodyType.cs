/*
 * Two body kinds with implicit values: ExecPortAction is 0 and WriteCard_Data_Desfire is 1.
 */
namespace LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface
{
    public enum EnumBodyType
    {
        ExecPortAction,
        WriteCard_Data_Desfire,
    }
}
