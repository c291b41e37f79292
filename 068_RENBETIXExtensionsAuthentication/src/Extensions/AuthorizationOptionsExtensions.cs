/*
 * Registers three named authorization policies that match claims produced by
 * AuthenticationModelExtension.GetClaimsPrincipal.
 */
using Microsoft.AspNetCore.Authorization;

namespace RENBETIX.Extensions.Authentication.Extensions
{
    public static class AuthorizationOptionsExtensions
    {
        public static void AddIsSysAdminPolicy(this AuthorizationOptions options)
        {
            options.AddPolicy("IsSysAdmin", policy =>
            {
                // Matches "True" as written by IsSysAdmin.ToString().
                policy.RequireClaim("IsSysAdmin", bool.TrueString);
            });
        }

        public static void AddIsScriptMATSystemPolicy(this AuthorizationOptions options)
        {
            options.AddPolicy("IsScriptMATSystem", policy =>
            {
                // Only principals of type MAT carry a DeviceName claim.
                policy.RequireClaim("DeviceName", "Script.MAT.System");
            });
        }

        public static void AddRequiresUserTokenPolicy(this AuthorizationOptions options)
        {
            options.AddPolicy("RequiresUserToken", policy =>
            {
                policy.RequireClaim("IdentityToken");
                // The required value is the integer form of User, the same text the claims builder
                // writes.
                policy.RequireClaim("AuthPrincipalType", ((int)global::Authentication.Client.Models.AuthPrincipalTypeEnum.User).ToString());
            });
        }
    }
}
