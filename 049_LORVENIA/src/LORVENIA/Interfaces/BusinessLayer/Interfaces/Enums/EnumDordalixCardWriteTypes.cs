/*
 * Four write kinds, numbered 0 to 3 in order; UserKey comes first and is the default.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumDordalixCardWriteTypes
    {
        UserKey,
        Toggle,
        CardBooking,
        Markierung,
    }
}
