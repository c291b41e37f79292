/*
 * Entity for a device placed in one door-controller profile and typed by a device definition, with
 * an optional mounting location and label.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für Geraet-Datensätze in DB.
/// </summary>
[Table("TAB_GERAET")]
public class DBGeraetModel : DBDefaultModel{
    #region DB-Properties

    [Required]
    public Guid RefIdProfilTuercontroller { get; set; }
    [ForeignKey("RefIdProfilTuercontroller")]
    public DBProfilTuercontrollerModel? DBProfilTuercontrollerModel { get; set; }

    [Required]
    public string Name { get; set; } = null!;

    /// <summary>
    /// Adresse is unique within a profile through the index on Adresse and
    /// RefIdProfilTuercontroller. Name has its own matching per-profile unique index, so both must
    /// be distinct inside one profile.
    /// </summary>
    [Required]
    public string Adresse { get; set; } = null!;

    [Required]
    public Guid RefIdGeraeteDefinition { get; set; }
    [ForeignKey("RefIdGeraeteDefinition")]
    public DBGeraeteDefinitionModel? DBGeraeteDefinitionModel { get; set; }

    public string? Montageort { get; set; }

    public string? Beschriftung { get; set; }

    #endregion DB-Properties
}
