/*
 * Lists the ways a validity period can be given, numbered explicitly from zero to four.
 */
namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    public enum EnumBerechtigungsgueltigkeitDauerTyp
    {
        HoursFromNow = 0,

        TodayWithTime = 1,

        DaysWithTime = 2,

        PersonValidity = 3,

        AlwaysValid = 4
    }
}
