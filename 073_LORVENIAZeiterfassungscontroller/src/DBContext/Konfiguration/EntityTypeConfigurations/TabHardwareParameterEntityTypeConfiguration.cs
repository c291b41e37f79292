/*
 * Maps DBHardwareParameterModel to TAB_HARDWAREPARAMETER and marks the display, key and barcode
 * columns as required.
 */
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.EntityTypeConfigurations
{
    /// <summary>
    /// acces to table tab_hardwareparameter
    /// </summary>
    class TabHardwareParameterEntityTypeConfiguration : IEntityTypeConfiguration<DBHardwareParameterModel>
    {
        public void Configure(EntityTypeBuilder<DBHardwareParameterModel> builder)
        {
            builder.ToTable("TAB_HARDWAREPARAMETER");

            builder.Property(b => b.DisplayBrightnessHome).IsRequired();
            builder.Property(b => b.DisplayBrightnessCommon).IsRequired();
            builder.Property(b => b.KeyBeep).IsRequired();
            builder.Property(b => b.KeyRepeat).IsRequired();
            builder.Property(b => b.BarcodeMode).IsRequired();

            // This property gets no further settings, so the column keeps the conventions EF Core
            // derives from the property itself.
            builder.Property(b => b.FingerprintSensorDeviceParameters);
            // With this database default, EF Core leaves the column out of an insert when the
            // value is 0, so the database stores 40 instead; a value of 0 set on a new entity is
            // saved as 40.
            builder.Property(b => b.FingerprintMatchScoreMinimum).HasDefaultValue(40);
        }
    }
}
