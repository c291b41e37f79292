/*
 * Link row pairing an entrance definition with a parameter definition, with both sides given as
 * required foreign keys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für EingangParameterDefinition-Datensatz in DB.
/// </summary>
[Table("TAB_EINGANGPARAMETERDEFINITION")]
public class DBEingangParameterDefinitionModel : DBDefaultModel {
    #region DB-Properties
    /// <summary>
    /// RefIdEingangDefinition and RefIdParameterDefinition together form an alternate key. Each
    /// parameter is linked to an entrance definition at most once, and the pair can be the target
    /// of other foreign keys.
    /// </summary>
    [Required]
    public Guid RefIdEingangDefinition { get; set; }
    [ForeignKey("RefIdEingangDefinition")]
    public DBEingangDefinitionModel? DBEingangDefinitionModel { get; set; }

    [Required]
    public Guid RefIdParameterDefinition { get; set; }
    [ForeignKey("RefIdParameterDefinition")]
    public DBParameterDefinitionModel? DBParameterDefinitionModel { get; set; }

    #endregion DB-Properties
}
