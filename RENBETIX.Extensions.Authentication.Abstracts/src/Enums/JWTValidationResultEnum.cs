/*
 * Outcomes of checking a JWT; NoError and Successful share 0.
 */
namespace RENBETIX.Extensions.Authentication.Abstracts.Enums
{
    public enum JWTValidationResultEnum
    {
        Successful = 0,
        NoError = Successful,
        TokenIsInvalid = 1,
        TokenIsExpired = 2
    }
}
