using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// Marked obsolete in favour of ProfilSignierungModel. With IsRsaKeyUsed true only RsaKey stays
    /// registered; with false all keys are removed.
    /// </summary>
    [Obsolete("Use ProfilSignierungModel")]
    /// <summary>
    /// das Modell für den RSA-Empfänger Schlüssel für die Anlage von parametrisierten Inhalten, die nur am Gerät verwendet werden dürfen (UserAppData)
    /// das ist der Signaturschlüssel für die Profilpakete
    /// </summary>
    public class KeyRsaModel : StandardModel
    {
        #region Public Properties

        /// <summary>
        /// der RSA Schlüssel
        /// </summary>
        public string? RsaKey { get; set; }

        /// <summary>
        /// wenn true, wird jeder Schlüssel außer der von diesem Wert im File registriert wird entfernt und nicht registriert.
        /// Bei false werden dann alle Schlüssel entfernt
        /// </summary>
        public bool IsRsaKeyUsed { get; set; }

        /// <summary>
        /// wurde verworfen und wird nicht mehr verwendet
        /// </summary>
        public bool IsRsaKeyUsedZT { get; set; }

        #endregion Public Properties
    }
}
