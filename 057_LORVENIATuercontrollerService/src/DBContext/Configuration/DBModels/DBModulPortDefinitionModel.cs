/*
 * Describes one numbered port of a device definition, with an optional text description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für Modul-Port-Datensätze in DB.
/// </summary>
[Table("TAB_MODULPORTDEFINITION")]
public class DBModulPortDefinitionModel : DBDefaultModel {
    #region DB-Properties

    /// <summary>
    /// Module port action definitions reference a row here through RefIdModulPortDefinition, so
    /// deleting a port affects the actions defined on it.
    /// </summary>
    [Required]
    public Guid RefIdGeraeteDefinition { get; set; }
    [ForeignKey("RefIdGeraeteDefinition")]
    public DBGeraeteDefinitionModel? DBGeraeteDefinitionModel { get; set; }

    [Required]
    public int PortNr { get; set; }

    public string? PortBeschreibung { get; set; }

    #endregion DB-Properties
}
