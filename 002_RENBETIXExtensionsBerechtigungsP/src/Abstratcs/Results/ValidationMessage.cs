/*
 * A single validation note with a numeric code, text and severity, filled through settable
 * properties after construction.
 */
namespace RENBETIX.Extensions.BerechtigungsProfil.Abstratcs.Results
{
    public class ValidationMessage
    {
        public ValidationMessage() { }
        public int Code { get; set; }
        public string Message { get; set; }
        public EnumValidationMessageLevel Level { get; set; }
    }
}
