/*
 * Const strings are baked into callers at compile time, so changing them means rebuilding the
 * callers.
 */
namespace RENBETIX.Extensions.Dordalix.Abstracts.Consts
{
    public class MifareDesfireConsts
    {
        public const string NoApplicationIdNo = "000000";
        public const string NoAesKey = "00000000000000000000000000000000";
    }
}
