/*
 * Holds one person of a permission profile: token, name, region, validity range as text, and the
 * Berechtigungsgueltigkeit. It also holds the person's ident media and time rules, both lists
 * starting empty.
 */
using System.Collections.Generic;

namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    public class Person
    {
        public string Token { get; set; }
        public string Name { get; set; }
        public string Region { get; set; }
        public string GueltigVon { get; set; }
        public string GueltigBis { get; set; }
        public List<IdentMedium> IdentMedien { get; set; } = new List<IdentMedium>();
        public List<PersonZeitRegel> PersonenZeitRegeln { get; set; } = new List<PersonZeitRegel>();
        public Berechtigungsgueltigkeit Berechtigungsgueltigkeit { get; set; }
    }
}
