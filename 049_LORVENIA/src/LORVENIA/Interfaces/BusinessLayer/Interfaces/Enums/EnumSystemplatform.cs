/*
 * Two platforms, KaroTX = 0, which is the default, and KaroTXRenesas = 1, each with an underscore
 * alias.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumSystemplatform
    {
        KaroTX,
        Karo_TX = KaroTX,
        KaroTXRenesas,
        Karo_TXRZ = KaroTXRenesas,
    }
}
