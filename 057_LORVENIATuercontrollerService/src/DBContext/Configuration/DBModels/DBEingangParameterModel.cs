/*
 * Stores one parameter's value and active flag for one concrete entrance. The referenced parameter
 * definition carries the name, the default and the allowed range.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für Eingang-Parameter-Datensätze in DB.
/// </summary>
[Table("TAB_EINGANGPARAMETER")]
public class DBEingangParameterModel : DBDefaultModel {
    #region DB-Properties

    /// <summary>
    /// A unique index on RefIdEingang and RefIdParameterDefinition allows at most one row per
    /// parameter per entrance.
    /// </summary>
    [Required]
    public Guid RefIdEingang { get; set; }
    [ForeignKey("RefIdEingang")]
    public DBEingangModel? DBEingangModel { get; set; }

    [Required]
    public Guid RefIdParameterDefinition { get; set; }
    [ForeignKey("RefIdParameterDefinition")]
    public DBParameterDefinitionModel? DBParameterDefinitionModel { get; set; }

    [Required]
    public bool IsActive { get; set; }

    /// <summary>
    /// Value lacks [Required], yet as a non-nullable int its column is still non-nullable, and a
    /// new object starts at 0.
    /// </summary>
    public int Value { get; set; }

    #endregion DB-Properties
}
