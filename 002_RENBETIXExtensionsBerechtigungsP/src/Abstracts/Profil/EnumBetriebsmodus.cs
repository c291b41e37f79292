/*
 * Two operating modes numbered from one, so the default value zero names neither of them.
 */
namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    public enum EnumBetriebsmodus
    {
        Dauerfreigabe = 1,
        Dauersperrung = 2,
    }
}
