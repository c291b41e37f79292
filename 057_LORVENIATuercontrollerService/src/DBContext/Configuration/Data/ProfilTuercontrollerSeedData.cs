/*
 * Seeds one door-controller profile row, flagged as the standard, through Entity Framework Core's
 * HasData so migrations insert it with its fixed Id.
 */
using System;

using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data
{
    public class ProfilTuercontrollerSeedData : IEntityTypeConfiguration<DBProfilTuercontrollerModel>
    {
        public void Configure(EntityTypeBuilder<DBProfilTuercontrollerModel> builder)
        {
            // A fixed date keeps the seeded row identical across model builds; DateTime.Now would
            // make each new migration update it.
            DateTime starttime = new(2020, 2, 17);
            builder.HasData(
                new DBProfilTuercontrollerModel()
                {
                    Id = Guid.Parse("00000000-0000-0000-c000-000000000001"), // Default
                    Bezeichnung = "Standard",
                    IsStandard = true,
                    LastChange = starttime,
                    LastModifier = nameof(ProfilTuercontrollerSeedData)
                }
            );
        }
    }
}
