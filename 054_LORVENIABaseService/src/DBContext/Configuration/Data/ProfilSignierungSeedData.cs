/*
 * Supplies EF Core with the fixed per-scope signing configuration rows, each keyed by a hard-coded
 * Guid.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Base.Service.DBContext.Configuration.Data;

/// <summary>
/// Seeds one signing-mode row per scope: Disabled for ZW and Automatic for ZK.
/// </summary>
public class ProfilSignierungSeedData : IEntityTypeConfiguration<DBProfilSignierungModel>
{
    public void Configure(EntityTypeBuilder<DBProfilSignierungModel> builder)
    {
        var initialDate = new DateTime(2025, 02, 27);

        // Both rows start without a Key or LastKeySource. LastKeyUpdate and LastChange are fixed
        // literals, so every build of the model yields the same seed values and adding a migration
        // does not rewrite these rows. A time read from the clock would differ on every build.
        builder.HasData(
            new DBProfilSignierungModel
            {
                Id = System.Guid.Parse("52c5b7ab-a067-43c0-a200-0530258064f9"),
                Mode = ProfilSignierungModeEnum.Disabled,
                Scope = ProfilSignierungScopeEnum.ZW,
                Key = null,
                LastKeySource = null,
                LastKeyUpdate = new DateTime(2000, 01, 01),
                LastChange = initialDate,
                LastModifier = "ProfilSignierungSeedData",
            },
            new DBProfilSignierungModel
            {
                Id = System.Guid.Parse("7fe9c2e2-fae1-4e0e-9d85-726fa3c5a56a"),
                Mode = ProfilSignierungModeEnum.Automatic,
                Scope = ProfilSignierungScopeEnum.ZK,
                Key = null,
                LastKeySource = null,
                LastKeyUpdate = new DateTime(2000, 01, 01),
                LastChange = initialDate,
                LastModifier = "ProfilSignierungSeedData",
            }
       );
    }
}
