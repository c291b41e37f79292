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
        Experte = 2,
        BerechtigungsManager = 3
    }
}
