/*
 * Join row that adds one entrance port action definition to one port action set, so a set can
 * collect several entrance port action definitions.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

    /// <summary>
    /// POCO-Model-Klasse für Portaktionset-EingangPortaktion-Datensatz in DB.
    /// </summary>
    [Table("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION")]
    public class DBPortaktionsetDefinitionEingangPortaktionDefinitionModel : DBDefaultModel {
    #region DB-Properties
    /// <summary>
    /// The pair of both foreign keys is an alternate key, so a given entrance port action
    /// definition is placed in a given set at most once.
    /// </summary>
    [Required]
    public Guid RefIdPortaktionsetDefinition { get; set; }
    [ForeignKey("RefIdPortaktionsetDefinition")]
    public DBPortaktionsetDefinitionModel? DBPortaktionsetDefinitionModel { get; set; }

    [Required]
    public Guid RefIdEingangPortaktionDefinition { get; set; }
    [ForeignKey("RefIdEingangPortaktionDefinition")]
    public DBEingangPortaktionDefinitionModel? DBEingangPortaktionDefinitionModel { get; set; }

    #endregion DB-Properties
}
