using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// Publick Rsa Key fuer die ProfilSignierung.
    /// </summary>
    public class PublicRsaKeyModel
    {
        /// <summary>RsaKey</summary>
        public string RsaKey { get; set; }

        /// <summary>Quelle</summary>
        public string Source { get; set; }

        /// <summary>Datetime</summary>
        public DateTimeOffset Datetime { get; set; }
    }
}
