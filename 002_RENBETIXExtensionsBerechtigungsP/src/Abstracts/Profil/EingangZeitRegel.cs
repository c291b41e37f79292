namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    /// <summary>
    /// A record, so two rules with the same values are equal (duplicates are dropped when a profile is saved).
    /// </summary>
    public record EingangZeitRegel
    {
        public EnumBetriebsmodus Betriebsmodus { get; set; }
        public string ZeitVon { get; set; }
        public string ZeitBis { get; set; }
        public string GueltigVon { get; set; }
        public string GueltigBis { get; set; }
        public EnumWochentage? Wochentage { get; set; }
        public EnumSondertage? Sondertage { get; set; }
        public int? RegelPrio { get; set; }
        public string Quelle { get; set; }
    }
}
