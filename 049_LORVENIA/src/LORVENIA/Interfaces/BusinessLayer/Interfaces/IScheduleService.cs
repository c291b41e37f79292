/*
 * Declares reading a schedule by id or by its name string, and editing it; there is no add or
 * delete.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IScheduleService
    {
        ScheduleModel Get(Guid scheduleId);
        ScheduleModel GetByName(string scheduleName);

        ScheduleModel Edit(ScheduleModel scheduleModel);
    }
}
