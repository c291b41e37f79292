/*
 * Holds an optional validity duration and an optional duration kind; either may be left null.
 */
using System;

namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    public class Berechtigungsgueltigkeit
    {
        public TimeSpan? Dauer { get; set; }

        public EnumBerechtigungsgueltigkeitDauerTyp? DauerTyp { get; set; }

    }
}
