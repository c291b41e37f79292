/*
 * Declares one call that lists network monitor entries, with a withInternet switch that defaults
 * to false.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface INetworkMonitorService
    {
        NetworkMonitorModel[] GetAll(bool withInternet = false);
    }
}
