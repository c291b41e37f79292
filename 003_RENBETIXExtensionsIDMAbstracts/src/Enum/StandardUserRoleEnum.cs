/*
 * Defines the standard user roles as named values numbered explicitly from 1 to 12.
 */
namespace RENBETIX.Extensions.IDM.Abstracts.Enum
{
    /// <summary>
    /// No member has the value 0, so default(StandardUserRoleEnum) matches none of the named roles.
    /// </summary>
    public enum StandardUserRoleEnum
    {
        Mitarbeiter = 1,
        Mitarbeiter_mit_Selbstkorrektur = 2,
        Teamleiter = 3,
        Personalmanager = 4,
        Erfassungsapp = 5,
        Administrator = 6,
        SysAdmin = 7,
        Mitarbeiter_mit_Workflow = 8,
        OhneRechte = 9,
        Zutrittsberechtigungsadministrator = 10,
        Zutrittsberechtigungsmanager = 11,
        Zutrittsbereichadministrator = 12,
    }
}
