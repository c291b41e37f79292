/*
 * Two application types, and Renbetix is the zero default.
 */
namespace ZK.Client.Enums.Application
{
    public enum ApplicationTypeApiClientEnum
    {
        Renbetix,
        UzClexPublic
    }
}
