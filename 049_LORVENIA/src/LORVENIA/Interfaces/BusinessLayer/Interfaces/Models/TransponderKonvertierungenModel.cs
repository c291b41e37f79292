using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.TransponderConvertData.Contract.Models;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model class für die TransponderKonvertierung</summary>
    public class TransponderKonvertierungenModel : StandardModel
    {                

        /// <summary>Referenz auf die TransponderEinstellungen</summary>
        public Guid RefIdTransponderEinstellungen;

        /// <summary>Welche Konvertierung ausgeführt werden soll</summary>
        public EnumTransponderKonvertierung TransponderKonvertierungsTyp;

        /// <summary>Welche Konvertierung ausgeführt werden soll int Wert</summary>
        public int TransponderKonvertierungsTyp_Value;

        /// <summary>Reihenfolge Nr. jeder profil-einstellung.</summary>
        public int OrderNr;
    }
}
