/*
 * Decides whether an identity is allowed as the script system account by comparing its name.
 */
using System.Security.Principal;

namespace RENBETIX.Extensions.Authentication.Services
{
    public static class AuthorizationScriptMATSystemService
    {
        /// <summary>
        /// Returns true or throws; it never returns false. A null identity, a blank name or any
        /// other name raises UnauthorizedAccessException.
        /// </summary>
        public static bool IsAuthorized(IIdentity identity)
        {
            if (identity == null)
            {
                throw new UnauthorizedAccessException("not authorized. Identity null.");
            }
            if (String.IsNullOrWhiteSpace(identity.Name))
            {
                throw new UnauthorizedAccessException("not authorized. Identity.Name null or empty.");
            }
            // The comparison ignores case, so "script.mat.system" also passes.
            if (identity.Name.Equals("Script.MAT.System", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            throw new UnauthorizedAccessException($"{identity.Name} not authorized.");
        }
    }


}
