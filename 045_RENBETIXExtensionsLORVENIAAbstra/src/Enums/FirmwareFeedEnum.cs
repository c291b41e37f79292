/*
 * Lists the two firmware feeds, each pinned to an explicit numeric value.
 */
namespace RENBETIX.Extensions.LORVENIA.Abstracts.Enums
{
    public enum FirmwareFeedEnum
    {
        Beta = 0,
        Stable = 1
    }
}
