/*
 * Seeds the single hardware parameter row with a fixed Id and timestamp, so a migration inserts it
 * once and treats any later edit of these values as an update.
 */
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Data
{
    public class HardwareParameterSeedData : IEntityTypeConfiguration<DBHardwareParameterModel>
    {
        public void Configure(EntityTypeBuilder<DBHardwareParameterModel> builder)
        {
            var last = new DateTime(2022, 5, 16);

            // FingerprintMatchScoreMinimum 40 equals the database default set in the configuration
            // class; FingerprintSensorDeviceParameters is left null, and the configuration does
            // not mark it required.
            builder.HasData(new DBHardwareParameterModel()
            {
                Id = Guid.Parse("cedb5af2-2ef8-4057-9d03-bb5de998c238"),
                DisplayBrightnessCommon = 2,
                DisplayBrightnessHome = 2,
                DisplayBrightnessOffset = 0,
                KeyBeep = -1,
                KeyRepeat = 4000,
                BarcodeMode = 0,
                FingerprintMatchScoreMinimum = 40,

                LastChange = last,
                LastModifier = nameof(HardwareParameterSeedData),
            });
        }
    }
}
