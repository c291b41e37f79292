/*
 * Severity levels for validation messages, ordered Info, Warning, Error.
 */
namespace RENBETIX.Extensions.BerechtigungsProfil.Results
{
    public enum EnumValidationMessageLevel
    {
        Info,
        Warning,
        Error
    }
}
