using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels
{
    /// <summary>
    /// Beinhaltet die Konvertierungen der Transpondertypen
    /// </summary>
    [Table("TAB_TRANSPONDERKONVERTIERUNGEN"), ExcludeFromCodeCoverage]
    public class DBTransponderKonvertierungenModel : DBBaseModel
    {
        #region properties
        /// <summary>
        /// Transpondereinstellungen, welchen Transpondertyp soll konvertiert werden
        /// </summary>
        [Column("ID"), Required]
        public Guid Id { get; set; }

        /// <summary>
        /// Gibt die Reihenfolge an, wie dies ausgeführt werden soll
        /// </summary>
        [Required]
        public int OrderNr { get; set; }

        /// <summary>
        /// Gets or sets the ref id transponder einstellungen.
        /// </summary>
        /// <value>The ref id transponder einstellungen.</value>
        [Required]
        public Guid RefIdTransponderEinstellungen { get; set; }

        /// <summary>
        /// Gibt an, welche Transpondertyp ausgeführt wird<br/>
        /// Kann sein:<br/>
        /// (0) Nichts<br/>
        /// (1) rechts kürzen oder auffüllen<br/>
        /// (2) links kürzen oder auffüllen<br/>
        /// (3) invertieren<br/>
        /// (4) reverse<br/>
        /// (5) umsorted
        /// </summary>
        [Required]
        public int TransponderKonvertierungstyp { get; set; }

        /// <summary>
        /// Gibt die Wert des Transpondertyp an, zu welchen konvertiert wird
        /// Anwendungsfälle:<br/>
        ///
        /// (1) rechts kürzen oder auffüllen<br/>
        /// Soll auf eine Länge von 10 gekürzt oder gestreckt werden, so muss 10 gestzt werden<br/>
        ///
        /// (2) links kürzen oder auffüllen<br/>
        /// Soll auf eine Länge von 10 gekürzt oder gestreckt werden, so muss 10 gestzt werden<br/>
        ///
        /// (3) invertieren<br/>
        /// wird 0 gesetzt
        ///
        /// (4) Reverse<br/>
        /// wird 0 gesetzt
        /// </summary>
        [Required]
        public int TransponderKonvertierungstypValue { get; set; }

        /// <summary>
        /// Kommentar
        /// </summary>
        [Column("S_COMMENT")]
        public string Comment { get; set; }

        #endregion


        #region navigation

        /// <summary>
        /// Required navigation to the card-type settings row, bound through
        /// RefIdTransponderEinstellungen. The migration model maps this with cascade delete, so
        /// deleting a settings row also deletes all of its conversion rows. Every conversion row
        /// must reference an existing settings row. Several rows can belong to one card type, and
        /// OrderNr sets their sequence. For example, the seeded DESFire row has two rules: OrderNr
        /// 1 with type 1 and value 2, then OrderNr 2 with type 5 and value 10. Renumbering OrderNr
        /// changes the order in which the rules run.
        /// </summary>
        public virtual DBTransponderEinstellungenModel DBTransponderEinstellungenModel { get; set; }

        #endregion
    }
}
