using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller;
using IdentityManagement.Service.NSwag;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Devicecontroller.WebApp.Configuration
{
    public static partial class MapConfigWebApp
    {
        #region Public Methoden
        #endregion
    }
}
