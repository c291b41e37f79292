namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    /// <summary>
    /// A record, so two rules with the same values are equal (duplicates are dropped when a profile is saved).
    /// RefToken names an entrance or an entrance group, as TypToken says.
    /// </summary>
    public record PersonZeitRegel
    {
        public string RefToken { get; set; }
        public EnumTypToken? TypToken { get; set; }
        public string ZeitVon { get; set; }
        public string ZeitBis { get; set; }
        public bool IstVerbot { get; set; }
        public int? RegelPrio { get; set; }
        public string GueltigVon { get; set; }
        public string GueltigBis { get; set; }
        public EnumWochentage? Wochentage { get; set; }
        public EnumSondertage? Sondertage { get; set; }
        public string Quelle { get; set; }
    }
}
