/*
 * Catalogue entry for a port action. A unique index keeps its EnumPortAktionTyp Nr distinct across
 * rows, while Name carries no uniqueness constraint.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für Portaktion-Datensätze in DB.
/// </summary>
[Table("TAB_PORTAKTIONDEFINITION")]
public class DBPortaktionDefinitionModel : DBDefaultModel {
    #region DB-Properties
    [Required]
    public string Name { get; set; } = null!;

    [Required]
    public EnumPortAktionTyp Nr { get; set; }

    #endregion DB-Properties
}
