using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;

namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels;

/// <summary>
/// Each row is one named setting; the current IsEnabled and Wert sit beside DefaultIsEnabled and
/// DefaultWert so the default can be restored.
/// </summary>
[Table("TAB_EINSTELLUNG")]
public class DBEinstellungModel : DBDefaultModel
{
    /// <summary>
    /// Name Einstellung VersteckeSSO
    /// Name Einstellung Standort
    /// Name Einstellung DeviceName
    /// </summary>
    [Required]
    public string Name { get; set; }
    /// <summary>
    /// Einstellung VersteckeSSO
    /// Einstellung Standort
    /// Einstellung DeviceName
    /// </summary>
    [Required]
    public bool IsEnabled { get; set; }
    /// <summary>
    /// Einstellung Standort
    /// Einstellung DeviceName
    /// </summary>
    public string Wert { get; set; }
    /// <summary>
    /// Einstellung Standort
    /// Einstellung DeviceName
    /// </summary>
    [Required]
    public bool DefaultIsEnabled { get; set; }
    /// <summary>
    /// Einstellung Standort
    /// Einstellung DeviceName
    /// </summary>
    public string DefaultWert { get; set; }
    /// <summary>
    /// Kennzeichnet, dass der einstellungsname/bereich im WMS dekariert ist
    /// </summary>
    [Required]
    public bool IsRequired { get; set; }
    /// <summary>
    /// Einstellungsbereich
    /// </summary>
    public EnumEinstellungScope Scope { get; set; }
}
