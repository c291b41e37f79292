using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using LORVENIA.TransponderConvertData.Contract.Models;

namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels;

/// <summary>
/// Datenmodel für TAB_TRANSPONDERKONVERTIERUNGEN mit NAVIGATION.
/// </summary>
[Table("TAB_TRANSPONDERKONVERTIERUNGEN")]
public class DBTransponderKonvertierungenModel : DBDefaultModel
{
    /// <summary>
    /// Foreign key to the TAB_TRANSPONDEREINSTELLUNGEN row this conversion belongs to.
    /// </summary>
    public Guid RefIdTransponderEinstellungen { get; set; }
    /// <summary>
    /// DBTransponderEinstellungenModel NAVIGATION.
    ///  Hier MUSS die Navigation AUSGEFÜLLT WERDEN. Wird die Instanz nicht AUSGEFÜLLT, dann wird eine null Reference-Exception in der Datenbank gemeldet.
    /// </summary>
    [ForeignKey("RefIdTransponderEinstellungen")]
    public DBTransponderEinstellungenModel DBTransponderEinstellungenModel { get; set; }

    /// <summary>
    /// Einstellung LegicTransponder.
    /// Einstellung LECA2.
    /// Einstellung MifareUID.
    /// Einstellung LegicTransponder.
    /// </summary>
    [Required]
    public EnumTransponderKonvertierung TransponderKonvertierungstyp { get; set; }
    /// <summary>
    /// Der Integer-Wert des Transponderkonvertierungstypen. Hier muß der Typ aus dem Contract verwendet werden. (abhängig von Geräteart ZT,TC usw.)
    /// </summary>
    public int TransponderKonvertierungstypValue { get; set; }
    /// <summary>
    /// Einstellung LegicTransponder.
    /// Einstellung LECA2.
    /// Einstellung MifareUID.
    /// Einstellung LegicTransponder.
    /// </summary>
    [Required]
    public int OrderNr { get; set; }
}
