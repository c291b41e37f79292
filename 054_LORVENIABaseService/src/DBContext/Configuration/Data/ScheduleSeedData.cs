using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Base.Service.DBContext.Configuration.Data
{
    /// <summary>
    /// Seeds the scheduled jobs. Intervals are stored as ticks, where 1 hour equals 36,000,000,000
    /// ticks and 10 seconds equals 100,000,000 ticks.
    /// </summary>
    public class ScheduleSeedData : IEntityTypeConfiguration<DBScheduleModel>
    {
        public void Configure(EntityTypeBuilder<DBScheduleModel> builder)
        {
            // A fixed date keeps these rows stable across migrations.
            var date = new DateTime(2022, 4, 16);



            var timeSpan = TimeSpan.FromHours(1);
            // Name stores the enum member name via nameof, so renaming a member changes the stored
            // key. Type is stored as a plain int cast from the enum, so reordering or renumbering
            // the enum changes what existing rows mean. All schedules here have a null start time
            // and null days. IsSystemSchedule is set only on SendHeartbeat and
            // CheckPasswordReset; the other rows take the property's default. SyncEvents
            // is the only one with a 10-second interval, and the rest run hourly.
            builder.HasData(
               new DBScheduleModel
               {
                   Id = Guid.Parse("38b754ca-b3c9-40bb-a9c8-3c2923d6b8ee"),
                   Name = nameof(EnumScheduleName.SyncZKProfile),
                   Type = (int)EnumScheduleType.Interval,
                   IntervalInTicks = timeSpan.Ticks,
                   StartTimeInTicks = null,
                   Days = null,
                   LastChange = date,
                   LastModifier = "ScheduleSeedData"
               },
               new DBScheduleModel
               {
                   Id = Guid.Parse("529d2268-267a-4d33-a461-4a50f3a0d35d"),
                   Name = nameof(EnumScheduleName.SyncZEProfile),
                   Type = (int)EnumScheduleType.Interval,
                   IntervalInTicks = timeSpan.Ticks,
                   StartTimeInTicks = null,
                   Days = null,
                   LastChange = date,
                   LastModifier = "ScheduleSeedData"
               },

               new DBScheduleModel
               {
                   Id = Guid.Parse("4a1e35a0-f792-4cc2-88f9-582571875de9"),
                   Name = nameof(EnumScheduleName.SyncEvents),
                   Type = (int)EnumScheduleType.Interval,
                   IntervalInTicks = TimeSpan.FromSeconds(10).Ticks,
                   StartTimeInTicks = null,
                   Days = null,
                   LastChange = date,
                   LastModifier = "ScheduleSeedData"
               },

               new DBScheduleModel
               {
                   Id = Guid.Parse("4055cb0b-91a9-4e79-a861-a7f381bac779"),
                   Name = nameof(EnumScheduleName.SendHeartbeat),
                   Type = (int)EnumScheduleType.Interval,
                   IntervalInTicks = timeSpan.Ticks,
                   StartTimeInTicks = null,
                   Days = null,
                   IsSystemSchedule = true,
                   LastChange = date,
                   LastModifier = "ScheduleSeedData"
               },


               new DBScheduleModel
               {
                   Id = Guid.Parse("b45fc296-5ebb-462d-93b9-070a9e80b34b"),
                   Name = nameof(EnumScheduleName.CheckPasswordReset),
                   Type = (int)EnumScheduleType.Interval,
                   IntervalInTicks = timeSpan.Ticks,
                   StartTimeInTicks = null,
                   Days = null,
                   IsSystemSchedule = true,
                   LastChange = date,
                   LastModifier = "ScheduleSeedData"
               }
            );
        }
    }
}
