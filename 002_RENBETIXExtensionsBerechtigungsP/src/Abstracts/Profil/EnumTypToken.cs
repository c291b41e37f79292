/*
 * Tells whether a token targets one Eingang or an EingangGruppe; zero, and so the default, is
 * Eingang.
 */
namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    public enum EnumTypToken
    {
        Eingang = 0,

        EingangGruppe = 1
    }
}
