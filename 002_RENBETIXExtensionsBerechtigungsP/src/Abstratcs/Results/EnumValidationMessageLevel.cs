/*
 * Severity of a validation message, implicitly numbered 0 to 2 in rising order.
 */
namespace RENBETIX.Extensions.BerechtigungsProfil.Abstratcs.Results
{
    public enum EnumValidationMessageLevel
    {
        Info,
        Warning,
        Error
    }
}
