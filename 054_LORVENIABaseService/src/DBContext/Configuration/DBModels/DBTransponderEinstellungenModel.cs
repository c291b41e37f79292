using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels;

/// <summary>
/// One row per transponder type, with flags for active and fallback use.
/// </summary>
[Table("TAB_TRANSPONDEREINSTELLUNGEN")]
public class DBTransponderEinstellungenModel : DBDefaultModel
{
    /// <summary>
    /// Name LegicTransponder.
    /// Name LECA2.
    /// Name MifareUID.
    /// Name LegicTransponder.
    /// </summary>
    [Required]
    public string Name { get; set; }
    /// <summary>
    /// Einstellung LegicTransponder.
    /// Einstellung LECA2.
    /// Einstellung MifareUID.
    /// Einstellung LegicTransponder.
    /// </summary>
    [Required]
    public bool IsActive { get; set; }
    /// <summary>
    /// Einstellung LegicTransponder.
    /// Einstellung LECA2.
    /// Einstellung MifareUID.
    /// Einstellung LegicTransponder.
    /// </summary>
    [Required]
    public bool IsFallback { get; set; }
    /// <summary>
    /// Einstellung LegicTransponder.
    /// Einstellung LECA2.
    /// Einstellung MifareUID.
    /// Einstellung LegicTransponder.
    /// </summary>
    [Required]
    public EnumTransponderTyp TransponderTyp { get; set; }
}
