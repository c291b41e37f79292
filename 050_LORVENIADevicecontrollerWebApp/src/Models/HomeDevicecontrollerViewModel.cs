using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// What both dashboards (door controller and time terminal) show: the device's names and whether the
    /// user may edit the system comment.
    /// </summary>
    public abstract class HomeDevicecontrollerViewModel
    {
        public SystemViewModel SystemModel { get; set; } = new SystemViewModel();

        public bool IsRoleExpert { get; set; }

        protected static SystemViewModel CreateSystemViewModel(SystemModel systemModel)
        {
            return systemModel == null ? new SystemViewModel() : MapConfigWebApp.GetMapper().Map<SystemModel, SystemViewModel>(systemModel);
        }
    }
}
