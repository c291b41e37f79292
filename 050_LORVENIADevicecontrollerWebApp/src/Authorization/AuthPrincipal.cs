using System.Security.Claims;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Authorization
{
    /// <summary>
    /// The signed-in device user of a request; AuthFilterAttribute puts it into HttpContext.User.
    /// </summary>
    public class AuthPrincipal : ClaimsPrincipal
    {
        public AuthPrincipal(PrincipalModel principalModel)
            : base(new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.Name, principalModel?.User?.LoginName ?? string.Empty),
                new Claim(ClaimTypes.Role, (principalModel?.User?.Role ?? default).ToString())
            }, "LORVENIA"))
        {
            PrincipalModel = principalModel;
        }

        public PrincipalModel PrincipalModel { get; }

        public UserModel User => PrincipalModel?.User;

        /// <summary>
        /// A user has exactly one role; the aliases of EnumRole name the same role.
        /// </summary>
        public bool IsInRole(EnumRole role)
        {
            return User != null && User.Role == role;
        }
    }

    public static class AuthPrincipalExtensions
    {
        /// <summary>
        /// The device user behind a principal; an anonymous request has none.
        /// </summary>
        public static UserModel AsTCUser(this ClaimsPrincipal principal)
        {
            return (principal as AuthPrincipal)?.User;
        }
    }
}
