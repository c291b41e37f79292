/*
 * Base entity for every model class in this namespace, which inherits from it. It supplies the
 * Guid key and the audit columns under fixed S_ names instead of the property names.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

    /// <summary>
    /// POCO-Model-Klasse Basisklasse für alle anderen Model-Klassen
    /// </summary>
public class DBDefaultModel {
    #region DB-Properties

    [Column("ID"), Key]
    public Guid Id { get; set; }

    [Column("S_LASTCHANGE")]
    [Required]
    public DateTime LastChange { get; set; }

    /// <summary>
    /// [Required] makes this column non-nullable. The seed data fills it with the name of the
    /// seeding class, for example EingangDefinitionSeedData.
    /// </summary>
    [Column("S_LASTMODIFIER")]
    [Required]
    public string LastModifier { get; set; } = null!;

    [Column("S_COMMENT")]
    public string? Comment { get; set; }

    [Column("S_MANDANTTOKEN")]
    public string? MandantToken { get; set; }

    #endregion DB-Properties
}
