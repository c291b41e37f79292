/*
 * Catalogue entry for a device type: a unique Name, the hardware definition it references,
 * EnumGeraeteTyp and EnumGeraeteDefinition values, and a required Sortierung.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für Geraet-Definition-Datensätze in DB.
/// </summary>
[Table("TAB_GERAETEDEFINITION")]
public class DBGeraeteDefinitionModel : DBDefaultModel{
    #region DB-Properties

    [Required]
    public string Name { get; set; } = null!;

    [Required]
    public Guid RefIdHardwareDefinition { get; set; }
    [ForeignKey("RefIdHardwareDefinition")]
    public DBHardwareDefinitionModel? DBHardwareDefinitionModel { get; set; }

    [Required]
    public EnumGeraeteTyp GeraeteTyp { get; set; }

    [Required]
    public EnumGeraeteDefinition Nr { get; set; }

    [Required]
    public int Sortierung { get; set; }

    /// <summary>
    /// StandardAdresse and IstAdresseFest are both nullable, so a definition can leave either
    /// unset. A null IstAdresseFest is a third state, distinct from false.
    /// </summary>
    public string? StandardAdresse { get; set; }

    public bool? IstAdresseFest { get; set; }

    #endregion DB-Properties
}
