/*
 * Entity for a hardware definition with a unique Name and a required HAL_Type string. Device
 * definitions point to it through RefIdHardwareDefinition.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für Hardware-Definition-Datensätze in DB.
/// </summary>
[Table("TAB_HARDWAREDEFINITION")]
public class DBHardwareDefinitionModel : DBDefaultModel {
    #region DB-Properties

    [Required]
    public string Name { get; set; } = null!;

    [Required]
    public string HAL_Type { get; set; } = null!;

    #endregion DB-Properties
}
