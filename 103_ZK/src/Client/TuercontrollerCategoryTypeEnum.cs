/*
 * Door controller categories, and Unknown is the zero default.
 */
namespace ZK.Client
{
    public enum TuercontrollerCategoryTypeEnum
    {
        Unknown,
        TCK,
        DORDALIX
    }
}
