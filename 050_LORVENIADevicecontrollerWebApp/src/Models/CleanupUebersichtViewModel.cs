using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using Microsoft.AspNetCore.Http;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The database maintenance page; its actions run through AJAX (Cleanup/AllDatabases, CheckDatabases,
    /// RepairDatabase, the backup files).
    /// </summary>
    public class CleanupUebersichtViewModel
    {
        public bool IsRoleExpert { get; set; }

        public static CleanupUebersichtViewModel Create(HttpContext httpContext)
        {
            return new CleanupUebersichtViewModel
            {
                IsRoleExpert = (httpContext?.User as AuthPrincipal)?.IsInRole(EnumRole.Expert) == true
            };
        }
    }
}
