using System;
using System.Collections.Generic;

namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    /// <summary>
    /// A permission profile: entrances, entrance groups, persons and the calendar of special days, as read from and
    /// written to the profile XML (schema version in Version, "1.0" to "8.0").
    /// </summary>
    public class Berechtigungsprofil
    {
        public string Version { get; set; }
        public string Name { get; set; }
        public string Standort { get; set; }
        public string ServerZeitzone { get; set; }
        public List<string> AvailableRegions { get; set; } = new List<string>();
        public List<Eingang> Eingaenge { get; set; } = new List<Eingang>();
        public List<EingangGruppe> EingangGruppen { get; set; } = new List<EingangGruppe>();
        public List<Person> Personen { get; set; } = new List<Person>();
        public List<Sondertag> Kalender { get; set; } = new List<Sondertag>();

        /// <summary>
        /// Set by the service that loaded the profile; it is not part of the XML.
        /// </summary>
        public DateTimeOffset? LastChange { get; set; }
    }
}
