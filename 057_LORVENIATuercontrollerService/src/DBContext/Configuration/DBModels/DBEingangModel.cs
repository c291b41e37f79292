/*
 * Entity for a configured entrance. It belongs to exactly one door-controller profile and is typed
 * by exactly one entrance definition, both through required Guid foreign keys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für Eingang-Datensatz in DB.
/// </summary>
[Table("TAB_EINGANG")]
public class DBEingangModel : DBDefaultModel {
    #region DB-Properties

    /// <summary>
    /// Name is unique per profile only, through the composite unique index on Name and
    /// RefIdProfilTuercontroller, so two profiles may reuse the same entrance name.
    /// </summary>
    [Required]
    public string Name { get; set; } = null!;
    public string? Symbol { get; set; }
    public string? Bezeichnung { get; set; }

    [Required]
    public Guid RefIdProfilTuercontroller { get; set; }
    [ForeignKey("RefIdProfilTuercontroller")]
    public DBProfilTuercontrollerModel? DBProfilTuercontrollerModel { get; set; }

    /// <summary>
    /// This key and RefIdProfilTuercontroller share a non-unique index for finding a profile's
    /// entrances of one definition.
    /// </summary>
    [Required]
    public Guid RefIdEingangDefinition { get; set; }
    [ForeignKey("RefIdEingangDefinition")]
    public DBEingangDefinitionModel? DBEingangDefinitionModel { get; set; }

    public string? RefTokenGlobalEingang { get; set; }

    #endregion DB-Properties
}
