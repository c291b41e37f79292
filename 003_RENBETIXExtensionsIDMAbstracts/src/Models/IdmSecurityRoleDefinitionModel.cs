/*
 * Describes one security role definition: its token, the service and category it refers to, a
 * restriction flag, and arrays tying it to standard user roles, role categories and contained
 * roles.
 */
namespace RENBETIX.Extensions.IDM.Abstracts.Models
{
    public class IdmSecurityRoleDefinitionModel
    {
        public string SecurityRoleToken { get; set; }

        public string RefServiceToken { get; set; }
        public string RefServiceCategory { get; set; }

        public bool IsRestriction { get; set; }

        /// <summary>
        /// These arrays have no initializer, so they are null until assigned.
        /// </summary>
        public string[] StandardUserRoleTokens { get; set; }
        public string[] SecurityRoleCategories { get; set; }
        public string[] ContainedSecurityRoles { get; set; }

        public string Description { get; set; }
    }
}
