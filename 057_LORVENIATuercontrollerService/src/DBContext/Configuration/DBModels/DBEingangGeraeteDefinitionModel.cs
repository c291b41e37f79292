/*
 * Link row pairing one entrance definition with one device definition. Each side is a required
 * Guid foreign key with a nullable navigation property beside it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für EingangGeraeteDefinition-Datensatz in DB.
/// </summary>
[Table("TAB_EINGANGGERAETEDEFINITION")]
public class DBEingangGeraeteDefinitionModel : DBDefaultModel {
    #region DB-Properties

    [Required]
    public Guid RefIdEingangDefinition { get; set; }
    /// <summary>
    /// ForeignKey names the Guid property above, so the navigation and RefIdEingangDefinition
    /// describe one relationship rather than two.
    /// </summary>
    [ForeignKey("RefIdEingangDefinition")]
    public DBEingangDefinitionModel? DBEingangDefinitionModel { get; set; }

    [Required]
    public Guid RefIdGeraeteDefinition { get; set; }
    [ForeignKey("RefIdGeraeteDefinition")]
    public DBGeraeteDefinitionModel? DBGeraeteDefinitionModel { get; set; }

    #endregion DB-Properties
}
