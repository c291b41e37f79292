/*
 * Named, numbered port action set belonging to one entrance definition. Its members are listed as
 * DBPortaktionsetDefinitionEingangPortaktionDefinitionModel rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für PortaktionsetDefinition-Datensätze in DB.
/// </summary>
[Table("TAB_PORTAKTIONSETDEFINITION")]
public class DBPortaktionsetDefinitionModel : DBDefaultModel {
    #region DB-Properties
    [Required]
    public Guid RefIdEingangDefinition { get; set; }
    [ForeignKey("RefIdEingangDefinition")]
    public DBEingangDefinitionModel? DBEingangDefinitionModel { get; set; }
    
    [Required]
    public string Name { get; set; } = null!;

    /// <summary>
    /// Nr and RefIdEingangDefinition form an alternate key, so the same number may recur across
    /// entrance definitions but not within one.
    /// </summary>
    [Required]
    public int Nr { get; set; }

    #endregion DB-Properties
}
