/*
 * Supplies EF Core with one settings row per transponder type, seven in all, each inactive and not
 * a fallback. Every row shares the same LastChange and LastModifier, and each row's Name is the
 * same text as its Comment.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Base.Service.DBContext.Configuration.Data
{
    public class TransponderEinstellungenSeedData : IEntityTypeConfiguration<DBTransponderEinstellungenModel>
    {
        /// <summary>
        /// Called by EF Core while it builds the model. It only registers data; the rows reach the
        /// database through migrations or EnsureCreated.
        /// </summary>
        public void Configure(EntityTypeBuilder<DBTransponderEinstellungenModel> builder)
        {
            // Shared by all seven rows. As a literal rather than the current time, it keeps
            // repeated model builds identical.
            var initialDate = new DateTime(2020, 02, 17);

// The Ids share one pattern and differ only in the last group, which runs 0, 1, 2, 4, 5, 6 and 7.
// EF Core matches seed rows by these keys, so altering one deletes that row and inserts a new one
// in the next migration. Name and Comment are free text, not taken from the enum, so renaming an
// EnumTransponderTyp member leaves them unchanged; the Hitag row points at the Hitag1 member.
// TransponderTyp is an enum property, which EF Core stores as its underlying number unless a
// converter is configured, so renumbering the enum changes what these rows mean.
builder.HasData(
        new DBTransponderEinstellungenModel
        {
            Id = Guid.Parse("00000000-bbbb-0000-0000-000000000000"),
            Name = "Allgemein",
            IsActive = false,
            IsFallback = false,
            TransponderTyp = Interfaces.BusinessLayer.Interfaces.Enums.EnumTransponderTyp.Allgemein,
            Comment = "Allgemein",
            LastChange = initialDate,
            LastModifier = "TransponderEinstellungenSeedData"
        },
        new DBTransponderEinstellungenModel
        {
            Id = Guid.Parse("00000000-bbbb-0000-0000-000000000001"),
            Name = "EM",
            IsActive = false,
            IsFallback = false,
            TransponderTyp = Interfaces.BusinessLayer.Interfaces.Enums.EnumTransponderTyp.EM,
            Comment = "EM",
            LastChange = initialDate,
            LastModifier = "TransponderEinstellungenSeedData"
        },
        new DBTransponderEinstellungenModel
        {
            Id = Guid.Parse("00000000-bbbb-0000-0000-000000000002"),
            Name = "Hitag",
            IsActive = false,
            IsFallback = false,
            TransponderTyp = Interfaces.BusinessLayer.Interfaces.Enums.EnumTransponderTyp.Hitag1,
            Comment = "Hitag",
            LastChange = initialDate,
            LastModifier = "TransponderEinstellungenSeedData"
        },
        new DBTransponderEinstellungenModel
        {
            Id = Guid.Parse("00000000-bbbb-0000-0000-000000000004"),
            Name = "V4050",
            IsActive = false,
            IsFallback = false,
            TransponderTyp = Interfaces.BusinessLayer.Interfaces.Enums.EnumTransponderTyp.V4050,
            Comment = "V4050",
            LastChange = initialDate,
            LastModifier = "TransponderEinstellungenSeedData"
        },
        new DBTransponderEinstellungenModel
        {
            Id = Guid.Parse("00000000-bbbb-0000-0000-000000000005"),
            Name = "Legic",
            IsActive = false,
            IsFallback = false,
            TransponderTyp = Interfaces.BusinessLayer.Interfaces.Enums.EnumTransponderTyp.Legic,
            Comment = "Legic",
            LastChange = initialDate,
            LastModifier = "TransponderEinstellungenSeedData"
        },
        new DBTransponderEinstellungenModel
        {
            Id = Guid.Parse("00000000-bbbb-0000-0000-000000000006"),
            Name = "Mifare Classic",
            IsActive = false,
            IsFallback = false,
            TransponderTyp = Interfaces.BusinessLayer.Interfaces.Enums.EnumTransponderTyp.Mifare_Classic,
            Comment = "Mifare Classic",
            LastChange = initialDate,
            LastModifier = "TransponderEinstellungenSeedData"
        },
        new DBTransponderEinstellungenModel
        {
            Id = Guid.Parse("00000000-bbbb-0000-0000-000000000007"),
            Name = "Mifare DESFire",
            IsActive = false,
            IsFallback = false,
            TransponderTyp = Interfaces.BusinessLayer.Interfaces.Enums.EnumTransponderTyp.Mifare_Desfire,
            Comment = "Mifare DESFire",
            LastChange = initialDate,
            LastModifier = "TransponderEinstellungenSeedData"
        }
    );
}
    }
}
