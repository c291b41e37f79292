/*
 * Holds one identification medium of a person: key, optional type, label and the
 * IgnoreZutrittsWiederholverzoegerung flag.
 */
namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    public class IdentMedium
    {
        public string Key { get; set; }
        public EnumIdentMediumTyp? Typ { get; set; }
        public string Label { get; set; }
        public bool IgnoreZutrittsWiederholverzoegerung { get; set; }
    }
}
