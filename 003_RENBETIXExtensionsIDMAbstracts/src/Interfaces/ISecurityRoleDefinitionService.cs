/*
 * Declares checks of an IPrincipal against a role name or a role category, plus retrieval of all
 * role definition models.
 */
using RENBETIX.Extensions.IDM.Abstracts.Models;
using System.Security.Principal;

namespace RENBETIX.Extensions.IDM.Abstracts.Interfaces
{
    public interface ISecurityRoleDefinitionService
    {
        /// <summary>
        /// Callers that pass only two arguments get roleComparisonUseStartsWith set to false.
        /// </summary>
        bool IsUserInRole(string role, IPrincipal authUser, bool roleComparisonUseStartsWith = false);

        bool IsUserInRoleCategory(string role, IPrincipal authUser);

        IdmSecurityRoleDefinitionModel[] GetAllSecurityRoleModels();
    }
}
