/*
 * EF Core entity for one person row in TAB_GALSALIX_PERSON. It holds optional first and last
 * names, two required transponder strings and the collection of join rows that link the person to
 * entrances.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

    /// <summary>
    /// POCO-Model-Klasse für Person Datensatz in DB.
    /// </summary>
    [Table("TAB_GALSALIX_PERSON")]
public class DBBMLPersonModel : DBDefaultModel{
    #region DB-Properties

    public string? Vorname { get; set; }

    public string? Nachname { get; set; }

    /// <summary>
    /// TransponderCodierung has a unique index in TuercontrollerConfigurationDBConstraints, so
    /// saving a second person with the same coding is rejected by the database.
    /// </summary>
    [Required]
    public string TransponderCodierung { get; set; } = null!;

    [Required]
    public string TransponderAufdruck { get; set; } = null!;

    #endregion DB-Properties

    #region Navigation Properties

    public ICollection<DBBMLPersonEingangModel> Eingaenge { get; set; } = null!;

    #endregion Navigation Properties
}
