/*
 * Adds one seed row to the ValnemexCrypt settings table through EF Core HasData, so a database
 * created by migrations has the row without any code writing it.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Base.Service.DBContext.Configuration.Data
{
    /// <summary>
    /// Seeds the single settings row, with ValnemexCrypt encryption turned off by default.
    /// </summary>
    public class VerschluesselungValnemexCryptSeedData : IEntityTypeConfiguration<DBVerschluesselungValnemexCryptModel>
    {
        public void Configure(EntityTypeBuilder<DBVerschluesselungValnemexCryptModel> builder)
        {
            // Fixed rather than DateTime.Now, so the seed value matches the migration snapshot and
            // later migrations generate no update for it.
            DateTime defaultDate = new DateTime(2020, 02, 17);

            builder.HasData(
                new DBVerschluesselungValnemexCryptModel()
                {
                    Id = Guid.Parse("00000000-0000-0000-cccc-000000000001"),
                    IsValnemexCryptUsed = false,
                    LastChange = defaultDate,
                    LastModifier = nameof(VerschluesselungValnemexCryptSeedData)
                }
            );
        }
    }
}
