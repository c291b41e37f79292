/*
 * Base class for every configuration entity: it supplies the Guid primary key column ID and the
 * shared S_-prefixed columns, which the seed classes fill with a fixed LastChange and their own
 * class name as LastModifier.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels
{
    public class DBDefaultModel
    {
        [Key]
        [Column("ID")]
        public Guid Id { get; set; }
        [Column("S_LASTCHANGE")]
        public DateTime LastChange { get; set; }
        [Column("S_LASTMODIFIER")]
        public string LastModifier { get; set; }
        [Column("S_COMMENT")]
        public string? Comment { get; set; }
        [Column("S_MANDANTTOKEN")]
        public string? MandantToken { get; set; }
    }
}
