using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

    /// <summary>
    /// POCO-Model-Klasse für Person-Eingang-Berechtigung-Datensatz in DB.
    /// </summary>
    [Table("TAB_GALSALIX_PERSON_EINGANG")]
public class DBBMLPersonEingangModel :  DBDefaultModel{
    #region DB-Properties

    /// <summary>
    /// Key of the person side of the link; it pairs with EingangId so each row grants one person
    /// access to one entrance.
    /// </summary>
    public Guid GALSALIXPersonId { get; set; }

    /// <summary>
    /// Navigation to the person; this class carries no ForeignKey attribute, so EF Core links it to
    /// GALSALIXPersonId by naming convention.
    /// </summary>
    public DBBMLPersonModel GalsalixPerson { get; set; }

    /// <summary>
    /// Key of the entrance side of the link; no unique index covers the pair, so the same
    /// person-entrance grant can be stored twice.
    /// </summary>
    public Guid EingangId { get; set; }

    public DBEingangModel Eingang { get; set; }

    #endregion DB-Properties
}
