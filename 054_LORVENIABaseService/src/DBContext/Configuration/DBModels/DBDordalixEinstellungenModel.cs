using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels;

/// <summary>
/// ValidityDuration is nullable and HasChanges is a nullable bool, so null is a third state besides
/// true and false.
/// </summary>
[Table("TAB_KFSEINSTELLUNGEN")]
public class DBDordalixEinstellungenModel : DBDefaultModel
{
    /// <summary>
    /// Einstellung Kartenschreibtyp.
    /// </summary>
    [Required]
    public int CardWriteType { get; set; }
    /// <summary>
    /// Einstellung Kartengültigkeitstyp.
    /// </summary>
    [Required]
    public EnumDordalixCardValidityType ValidityType { get; set; }
    /// <summary>
    /// Einstellung Kartengültigkeitsdauer.
    /// </summary>
    public TimeSpan? ValidityDuration { get; set; }
    /// <summary>
    /// Einstellung DordaLix Schreibanzahl.
    /// </summary>
    [Required]
    public int WriteRetryCount { get; set; }
    /// <summary>
    /// Kennzeichnung dass Einstellungen geändert wurden und auf dem Gerät angepasst werden müssen.
    /// </summary>
    public bool? HasChanges { get; set; }
}
