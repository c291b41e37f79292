/*
 * Entity for a door-controller profile with a unique Bezeichnung. Devices and entrances point to
 * it, and their names and addresses are unique only within one profile.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für Profil-Tuercontroller-Datensätze in DB.
/// </summary>
[Table("TAB_PROFIL_TUERCONTROLLER")]
public class DBProfilTuercontrollerModel : DBDefaultModel{
    #region DB-Properties

    [Required]
    public string Bezeichnung { get; set; } = null!;

    [Required]
    public bool IsStandard { get; set; }

    #endregion DB-Properties
}
