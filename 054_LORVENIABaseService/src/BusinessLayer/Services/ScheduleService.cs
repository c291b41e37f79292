/*
 * Reads and edits the schedule rows of TAB_SCHEDULE, opening a new database context for each call
 * and turning each row into a ScheduleModel. The injected mapper converts the row, and ToModel
 * then handles the Days column itself. Days is stored as a comma-separated list of DayOfWeek
 * numbers: Edit writes it and ToModel reads it back. GetByName first turns an EnumScheduleName
 * name into its stored name before the lookup; a name that doesn't parse is looked up unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// The schedules of the worker services in TAB_SCHEDULE. A schedule is stored under the first name
    /// of its EnumScheduleName value, so the other names of that value find the same row.
    /// </summary>
    public class ScheduleService : IScheduleService
    {
        private readonly IDevicecontrollerConfigurationDBContextFactory _ConfigDBContextFactory;
        private readonly IMapper _Mapper;

        public ScheduleService(IDevicecontrollerConfigurationDBContextFactory configDBContextFactory, IMapper mapper)
        {
            _ConfigDBContextFactory = configDBContextFactory ?? throw new ArgumentNullException(nameof(configDBContextFactory));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        public ScheduleModel Get(Guid scheduleId)
        {
            using var db = _ConfigDBContextFactory.CreateDbContext();
            // AsNoTracking is used because the row is only read; no matching row gives null
            // through ToModel.
            return ToModel(db.TAB_SCHEDULE.AsNoTracking().FirstOrDefault(s => s.Id == scheduleId));
        }

        public ScheduleModel GetByName(string scheduleName)
        {
            if (string.IsNullOrWhiteSpace(scheduleName)) throw new ArgumentNullException(nameof(scheduleName));

            var storedName = GetStoredName(scheduleName);
            using var db = _ConfigDBContextFactory.CreateDbContext();
            return ToModel(db.TAB_SCHEDULE.AsNoTracking().FirstOrDefault(s => s.Name == storedName));
        }

        public ScheduleModel Edit(ScheduleModel scheduleModel)
        {
            if (scheduleModel == null) throw new ArgumentNullException(nameof(scheduleModel));

            using var db = _ConfigDBContextFactory.CreateDbContext();
            // This query tracks the row, so the field changes below are what SaveChanges writes.
            var dbModel = db.TAB_SCHEDULE.FirstOrDefault(s => s.Id == scheduleModel.Id)
                          ?? throw new BusinessLayerException($"Schedule '{scheduleModel.Id}' not found");

            dbModel.Type = (int)scheduleModel.Type;
            dbModel.IntervalInTicks = scheduleModel.IntervalInTicks;
            dbModel.StartTimeInTicks = scheduleModel.StartTimeInTicks;
            // Example: Monday and Friday are stored as "1,5"; an empty list gives an empty string,
            // which ToModel reads back as null.
            dbModel.Days = scheduleModel.Days == null ? null : string.Join(",", scheduleModel.Days.Select(d => (int)d));
            db.UpdateLastChangeAndModifier(dbModel);
            db.SaveChanges();

            return ToModel(dbModel);
        }

        private ScheduleModel ToModel(DBScheduleModel dbModel)
        {
            if (dbModel == null)
            {
                return null;
            }

            var model = _Mapper.Map<ScheduleModel>(dbModel);
            // This is the reverse of Edit: "1,3" gives Monday and Wednesday, since DayOfWeek
            // counts Sunday as 0. Empty entries such as those from "1,,3" are skipped.
            model.Days = string.IsNullOrWhiteSpace(dbModel.Days)
                ? null
                : dbModel.Days.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(d => (DayOfWeek)int.Parse(d)).ToList();
            return model;
        }

        private static string GetStoredName(string scheduleName)
        {
            if (!Enum.TryParse(scheduleName, out EnumScheduleName value))
            {
                return scheduleName;
            }

            // Enum.TryParse matches names case-sensitively and also accepts numbers. Of all the
            // names that share the parsed value, the first field GetFields yields with that value
            // is returned, so all aliases of one value resolve to one stored name.
            return typeof(EnumScheduleName).GetFields(BindingFlags.Public | BindingFlags.Static)
                .First(f => (EnumScheduleName)f.GetValue(null)! == value).Name;
        }
    }
}
