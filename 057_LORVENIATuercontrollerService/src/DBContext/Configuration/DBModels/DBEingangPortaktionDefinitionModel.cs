/*
 * Declares that entrances of one definition use a given port action. Each row has integer
 * MinAnzahl and MaxAnzahl bounds, a Sortierung order and an AutomappingAnzahl.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für EingangPortaktionDefinition-Datensatz in DB.
/// </summary>
[Table("TAB_EINGANGPORTAKTIONDEFINITION")]
public class DBEingangPortaktionDefinitionModel : DBDefaultModel {
    #region DB-Properties
    /// <summary>
    /// RefIdEingangDefinition and RefIdPortaktionDefinition form an alternate key, so a port action
    /// appears at most once per entrance definition. DBEingangPortaktionModel and the port action
    /// set join rows refer to these rows by Id.
    /// </summary>
    [Required]
    public Guid RefIdEingangDefinition { get; set; }
    [ForeignKey("RefIdEingangDefinition")]
    public DBEingangDefinitionModel? DBEingangDefinitionModel { get; set; }

    [Required]
    public Guid RefIdPortaktionDefinition { get; set; }
    [ForeignKey("RefIdPortaktionDefinition")]
    public DBPortaktionDefinitionModel? DBPortaktionDefinitionModel { get; set; }

    [Required]
    public int MinAnzahl { get; set; }

    [Required]
    public int MaxAnzahl { get; set; }

    public int Sortierung { get; set; }

    public int AutomappingAnzahl { get; set; }

    #endregion DB-Properties
}
