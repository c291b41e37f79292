/*
 * Seeds one follow-up rule through HasData for the Kommen action, repeating that action's Id from
 * BuchungAktionSeedData as RefIdBuchungAktion.
 */
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Data
{
    public class BuchungslogikFolgeaktionSeedData : IEntityTypeConfiguration<DBBuchungslogikFolgeaktionModel>
    {
        public void Configure(EntityTypeBuilder<DBBuchungslogikFolgeaktionModel> builder)
        {
            var last = new DateTime(2022, 10, 11);

            // LastBookingMaxAgeMinutes 720 is twelve hours; Folgeaktion names the Gehen action by
            // its Name, and FolgeaktionenUnerwartet stays null.
            builder.HasData(new DBBuchungslogikFolgeaktionModel()
            {
                Id = Guid.Parse("86a3d053-7885-443b-8a6b-66f1f7901745"),
                Folgeaktion = "Gehen",
                LastBookingMaxAgeMinutes = 720,
                RefIdBuchungAktion = Guid.Parse("cde66b11-57ef-4eab-9edf-98ea28750113"),
                LastChange = last,
                LastModifier = nameof(BuchungslogikFolgeaktionSeedData),
            });
        }
    }
}
