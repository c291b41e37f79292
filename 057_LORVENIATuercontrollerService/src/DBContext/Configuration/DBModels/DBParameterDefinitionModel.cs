/*
 * Catalogue entry for an entrance parameter: a unique Name, a unique Nr, an integer default with
 * minimum and maximum, an EnumValueTyp, and flags for whether the parameter can be activated and
 * whether it is active by default.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für Parameter-Definition-Datensätze in DB.
/// </summary>
[Table("TAB_PARAMETERDEFINITION")]
public class DBParameterDefinitionModel : DBDefaultModel {
    #region DB-Properties

    [Required]
    public string Name { get; set; } = null!;

    /// <summary>
    /// Nr is unique across all parameter definitions through its own index, separate from the
    /// unique Name index.
    /// </summary>
    [Required]
    public int Nr { get; set; }

    public int ValueStandard { get; set; }

    public int ValueMin { get; set; }

    public int ValueMax { get; set; }

    [Required]
    public EnumValueTyp ValueTyp { get; set; }

    [Required]
    public bool IsActivable { get; set; }

    [Required]
    public bool IsActiveStandard { get; set; }

    #endregion DB-Properties
}
