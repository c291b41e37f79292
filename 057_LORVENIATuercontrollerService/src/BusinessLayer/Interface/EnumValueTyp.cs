/*
 * Two value kinds, with NoValue as 0 and so the default.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public enum EnumValueTyp
    {
        NoValue = 0,
        Zeitdauer = 1
    }
}
