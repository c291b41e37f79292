using RENBETIX.Extensions.ClientCore.Abstracts.ApiClientModels;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumRole
    {
        /// <summary>
        /// There is no 0 member, so the default value 0 matches no role.
        /// </summary>
        [Obsolete]
        Standard = 1,
        /// <summary>
        /// The administrator account (stored as "Experte").
        /// </summary>
        Experte = 2,
        Admin = Experte,
        Administrator = Experte,
        Expert = Experte,
        /// <summary>
        /// The permission manager of the door controller (stored as "BerechtigungsManager").
        /// </summary>
        BerechtigungsManager = 3,
        Erstellungsrecht = BerechtigungsManager,
        Traffic = BerechtigungsManager,
    }
}
