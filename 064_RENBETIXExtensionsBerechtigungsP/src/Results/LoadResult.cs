/*
 * Pairs the Berechtigungsprofil produced by a load with the validation messages gathered along the
 * way; only code in the same assembly can create it.
 */
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using System.Collections.Generic;

namespace RENBETIX.Extensions.BerechtigungsProfil.Results
{
    public class LoadResult
    {
        internal LoadResult(Berechtigungsprofil profil, IEnumerable<ValidationMessage> messages)
        {
            Profil = profil;
            Messages = messages;
        }

        public Berechtigungsprofil Profil { get; private set; }
        /// <summary>
        /// Success depends solely on Profil being non-null; Messages are never consulted.
        /// </summary>
        public bool IsSuccess => !(Profil is null);
        public IEnumerable<ValidationMessage> Messages { get; private set; }
    }
}
