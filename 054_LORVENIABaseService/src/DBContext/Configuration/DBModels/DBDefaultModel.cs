using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels;

/// <summary>
/// Common base for every table row: Guid key, last change time and modifier, optional comment and
/// mandant token in S_ columns.
/// </summary>
public class DBDefaultModel
{
    /// <summary>
    /// Die Datenbank-Model-Id.
    /// </summary>
    [Key]
    [Column("ID")]
    public Guid Id { get; set; }
    /// <summary>
    /// Datum und Zeit der letztens Änderung des Datensatzes
    /// </summary>
    [Column("S_LASTCHANGE")]
    [Required]
    public DateTime LastChange { get; set; }
    /// <summary>
    /// Bediener der die letztens Änderung an dem Datensatzes vorgenommen hat.
    /// </summary>
    [Column("S_LASTMODIFIER")]
    [Required]
    public string LastModifier { get; set; }
    /// <summary>
    /// Kommentar des zurzeit gültigen Datensatzes (wird u.a. für die Historie genutzt).
    /// </summary>
    [Column("S_COMMENT")]
    public string Comment { get; set; }
    /// <summary>
    /// Mandant des Datensatzes wird in TAB_MANDANT von der IdM-API an WS sendet nach Anmeldung
    /// </summary>
    [Column("S_MANDANTTOKEN")]
    public string MandantToken { get; set; }
}
