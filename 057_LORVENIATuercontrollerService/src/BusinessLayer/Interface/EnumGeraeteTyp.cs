/*
 * Three device kinds, 0 to 2, where LeserAndIO combines both others.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public enum EnumGeraeteTyp
    {
        Leser = 0,
        IO = 1,
        LeserAndIO = 2
    }
}
