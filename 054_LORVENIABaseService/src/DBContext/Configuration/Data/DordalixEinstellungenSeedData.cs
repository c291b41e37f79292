using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Base.Service.DBContext.Configuration.Data;

/// <summary>
/// Seeds the single card-writing options row. CardWriteType is set as a raw 0 rather than an enum
/// member.
/// </summary>
public class DordalixEinstellungenSeedData : IEntityTypeConfiguration<DBDordalixEinstellungenModel>
{
    public void Configure(EntityTypeBuilder<DBDordalixEinstellungenModel> builder)
    {
        var initialDate = new DateTime(2021, 09, 22);

        // ValidityDuration of 24 hours with the HoursFromNow validity type, and up to 3 write retries.
        // A TimeSpan is stored by EF Core as a time value unless a converter is configured.
        builder.HasData(
            new DBDordalixEinstellungenModel
            {
                Id = Guid.Parse("c1680d18-0732-4f2c-9dcf-b9a7dd77bced"),
                CardWriteType = 0,
                ValidityDuration = TimeSpan.FromHours(24),
                ValidityType = EnumDordalixCardValidityType.HoursFromNow,
                WriteRetryCount = 3,
                LastChange = initialDate,
                LastModifier = "DordalixEinstellungenSeedData"
            }
        );
    }
}
