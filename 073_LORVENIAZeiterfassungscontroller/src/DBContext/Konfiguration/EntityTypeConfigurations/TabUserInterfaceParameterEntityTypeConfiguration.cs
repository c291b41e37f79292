/*
 * Maps DBUserInterfaceStyleParameterModel to TAB_USERINTERFACEPARAMETER, makes nearly all style
 * columns required and puts a unique index on DeviceIdentityScope, so each scope value can have at
 * most one style set.
 */
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.EntityTypeConfigurations
{
    /// <summary>
    /// acces to table tab_userinterfaceparameter
    /// </summary>
    class TabUserInterfaceParameterEntityTypeConfiguration : IEntityTypeConfiguration<DBUserInterfaceStyleParameterModel>
    {
        public void Configure(EntityTypeBuilder<DBUserInterfaceStyleParameterModel> builder)
        {
            builder.ToTable("TAB_USERINTERFACEPARAMETER");

            // Current values and their Default counterparts are both required, so a new row must
            // fill each pair, e.g. TextColor and TextColorDefault.
            builder.Property(b => b.TextColor).IsRequired();
            builder.Property(b => b.ActiveColor).IsRequired();
            builder.Property(b => b.DisplayBackgroundColor).IsRequired();
            builder.Property(b => b.TextColorDefault).IsRequired();
            builder.Property(b => b.ActiveColorDefault).IsRequired();
            builder.Property(b => b.DisplayBackgroundColorDefault).IsRequired();
            builder.Property(b => b.TextStatusColorDefault).IsRequired();
            builder.Property(b => b.TextStatusColor).IsRequired();
            builder.Property(b => b.ClockLargeColorDefault).IsRequired();
            builder.Property(b => b.ClockLargeColor).IsRequired();
            builder.Property(b => b.ListButtonFillColorDefault).IsRequired();
            builder.Property(b => b.ListButtonFillColor).IsRequired();
            builder.Property(b => b.ListButtonTextColorDefault).IsRequired();
            builder.Property(b => b.ListButtonTextColor).IsRequired();
            builder.Property(b => b.ThirdColor).IsRequired();
            builder.Property(b => b.ThirdColorDefault).IsRequired();
            builder.Property(b => b.DeviceIdentityScope).IsRequired();
            builder.Property(b => b.IconCollection).IsRequired();
            builder.Property(b => b.IconCollectionDefault).IsRequired();
            // AnalogClockEnabled and its default are non-nullable bool, so IsRequired adds nothing
            // beyond the NOT NULL they already get; false is a valid stored value.
            builder.Property(b => b.AnalogClockEnabled).IsRequired();
            builder.Property(b => b.AnalogClockEnabledDefault).IsRequired();
            // The explicit name gives the unique constraint a fixed name in migrations and
            // database errors; inserting a second row with an existing DeviceIdentityScope fails
            // in the database.
            builder.HasIndex(p => p.DeviceIdentityScope).IsUnique().HasDatabaseName("UQ_TAB_USERINTERFACEPARAMETER_DEVICEIDENTITYSCOPE");
        }
    }
}
