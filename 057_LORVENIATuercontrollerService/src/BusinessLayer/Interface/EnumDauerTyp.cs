/*
 * Five numbered kinds, 0 to 4, with Keine as the zero default.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public enum EnumDauerTyp
    {
        Keine = 0,
        Dauer = 1,
        Timeout = 2,
        Sequenz = 3,
        Verzoegerung = 4
    }
}
