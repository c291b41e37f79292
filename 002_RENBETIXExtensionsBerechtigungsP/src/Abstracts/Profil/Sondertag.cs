namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    public class Sondertag
    {
        /// <summary>
        /// The date as written in the XML, for example "2024-12-24".
        /// </summary>
        public string Datum { get; set; }
        public string Region { get; set; }
        public EnumSondertage SondertagesTyp { get; set; }
    }
}
