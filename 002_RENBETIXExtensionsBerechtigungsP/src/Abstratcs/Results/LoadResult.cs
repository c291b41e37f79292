/*
 * Result of a load: a profile, which is null when loading failed, plus its validation messages.
 */
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using System.Collections.Generic;

namespace RENBETIX.Extensions.BerechtigungsProfil.Abstratcs.Results
{
    public class LoadResult
    {
        public LoadResult(Berechtigungsprofil profil, IEnumerable<ValidationMessage> messages)
        {
            Profil = profil;
            Messages = messages;
        }

        public Berechtigungsprofil Profil { get; private set; }
        /// <summary>
        /// Success depends only on Profil being non-null, not on the levels in Messages.
        /// </summary>
        public bool IsSuccess => Profil != null;
        public IEnumerable<ValidationMessage> Messages { get; private set; }
    }
}
