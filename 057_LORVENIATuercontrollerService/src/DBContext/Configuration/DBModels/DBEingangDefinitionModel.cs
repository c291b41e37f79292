/*
 * Entity for an entrance type: a unique Name, an EnumEingangDefinition number, and in BL_Type an
 * assembly-qualified type name in the form Namespace.Type, Assembly, as the seed rows show.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für Eingang-Definition-Datensätze in DB.
/// </summary>
[Table("TAB_EINGANGDEFINITION")]
public class DBEingangDefinitionModel : DBDefaultModel {
    #region DB-Properties
    [Required]
    public string Name { get; set; } = null!;

    [Required]
    public string BL_Type { get; set; } = null!;

    [Required]
    public EnumEingangDefinition Nr { get; set; }

    #endregion DB-Properties
}
