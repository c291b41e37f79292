using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model class Transponderdata (Editstand since server 37.1).</summary>
    public class TransponderEinstellungenModel : StandardModel
    {
        /// <summary>Activeflag</summary>
        public bool IsActive { get; set; }

        /// <summary>Name of the profile.</summary>
        public string Name { get; set; }

        /// <summary> Transpondertyp value </summary>
        public EnumTransponderTyp TransponderTyp { get; set; }

        /// <summary>Fallback flag</summary>
        public bool IsFallback { get; set; }

        /// <summary>TransponderKonvertierungenModels</summary>
        public TransponderKonvertierungenModel[] TransponderKonvertierungenModels { get; set; }

    }
}
