namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;

/// <summary>
/// Type of identity.
/// </summary>
public enum IdentityTypeEnum
{
    /// <summary>
    /// Invalid
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Persontoken.
    /// </summary>
    PersonToken = 1,

    /// <summary>
    /// IdentmediumToken.
    /// </summary>
    IdentmediumTokenTransponder = 2,
}
