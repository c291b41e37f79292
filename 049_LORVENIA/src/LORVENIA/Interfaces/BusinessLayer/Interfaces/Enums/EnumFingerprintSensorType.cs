/*
 * Disabled and None are both 0, the default; DefaultSensor is 1.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumFingerprintSensorType
    {
        Disabled,
        None = Disabled,
        DefaultSensor,
    }
}
