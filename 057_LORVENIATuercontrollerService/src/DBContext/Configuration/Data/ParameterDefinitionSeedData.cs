/*
 * Seeds four parameter definitions, numbered 1 to 4, through Entity Framework Core's HasData. Each
 * has a fixed Id, an allowed value range, a default value, a value type and activation defaults.
 * Three are durations that reach up to 3600, and the fourth has no value at all.
 */
using System;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data;

/// <summary>
/// Takes effect when a DbContext applies it during model building, and its rows reach the database
/// through migrations generated from that model.
/// </summary>
public class ParameterDefinitionSeedData : IEntityTypeConfiguration<DBParameterDefinitionModel>
{
    /// <summary>
    /// In every row, ValueStandard lies between ValueMin and ValueMax; for example, Nr 2 defaults
    /// to 30 within 1 to 3600. Nr 1 is the only one that allows 0 and the only one active by
    /// default, while all four are activatable.
    /// </summary>
    public void Configure(EntityTypeBuilder<DBParameterDefinitionModel> builder)
    {
        // The fixed date keeps the seeded LastChange equal between builds, because a changing
        // value would make each new migration update these rows.
        var date = new DateTime(2020, 2, 17);
        
        // The Ids differ only in their second group, which equals Nr; for example,
        // "00000000-0004-…" belongs to Nr 4. Programmierstation uses EnumValueTyp.NoValue with a
        // minimum, maximum and default of 0, so in this row only its activation flags carry
        // meaning.
        builder.HasData(
            new DBParameterDefinitionModel
            {
                Id = Guid.Parse("00000000-0001-0000-bbbb-000000000000"),
                Name = "Verzögere Alarm bei unberechtigter Türöffnung",
                Nr = 1,
                ValueMin = 0,
                ValueMax = 3600,
                ValueStandard = 0,
                ValueTyp = EnumValueTyp.Zeitdauer,
                IsActivable = true,
                IsActiveStandard = true,
                LastChange = date,
                LastModifier = nameof(ParameterDefinitionSeedData)
            },
            new DBParameterDefinitionModel
            {
                Id = Guid.Parse("00000000-0002-0000-bbbb-000000000000"),
                Name = "Türöffnungsdauer überwachen bei berechtigter Türöffnung",
                Nr = 2,
                ValueMin = 1,
                ValueMax = 3600,
                ValueStandard = 30,
                ValueTyp = EnumValueTyp.Zeitdauer,
                IsActivable = true,
                IsActiveStandard = false,
                LastChange = date,
                LastModifier = nameof(ParameterDefinitionSeedData)
            },
            new DBParameterDefinitionModel
            {
                Id = Guid.Parse("00000000-0003-0000-bbbb-000000000000"),
                Name = "Zutrittswiederholverzögerung",
                Nr = 3,
                ValueMin = 1,
                ValueMax = 3600,
                ValueStandard = 60,
                ValueTyp = EnumValueTyp.Zeitdauer,
                IsActivable = true,
                IsActiveStandard = false,
                LastChange = date,
                LastModifier = nameof(ParameterDefinitionSeedData)
            },
            new DBParameterDefinitionModel
            {
                Id = Guid.Parse("00000000-0004-0000-bbbb-000000000000"),
                Name = "Programmierstation",
                Nr = 4,
                ValueMin = 0,
                ValueMax = 0,
                ValueStandard = 0,
                ValueTyp = EnumValueTyp.NoValue,
                IsActivable = true,
                IsActiveStandard = false,
                LastChange = date,
                LastModifier = nameof(ParameterDefinitionSeedData)
            }
        );
    }
}
