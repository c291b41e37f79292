/*
 * Supplies EF Core with the fixed seed rows of the settings table, one row per named setting, each
 * keyed by a hard-coded Guid. The names come from three enums (EnumEinstellungNamen,
 * EnumZTEinstellungNamen and EnumTCEinstellungNamen), and all of them share the single Name
 * column. Scope sorts each row into ZW, ZK or Allgemein. When a migration is added, HasData
 * compares rows by Id: changing a value here updates that row, removing a row deletes it, and
 * adding a row with a new Guid inserts it. Every LastChange is a DateTime literal, so building the
 * model twice gives identical seed data and no spurious migration.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Base.Service.DBContext.Configuration.Data;

/// <summary>
/// Holds 25 settings rows: 18 in scope ZW, 2 in ZK and 5 in Allgemein. In every row IsEnabled
/// equals DefaultIsEnabled, so a new database starts with each switch matching its default. Seven
/// rows carry a DefaultWert, and all of them are text: BookingOkSeconds and
/// BookingRepeatedPreventSeconds hold "5", PinIdentifikationMinLength holds "0" and
/// PinIdentifikationMaxLength holds "7". BookingEventValueSeparator holds ";",
/// BookingWildcardCategory holds "WildcardCategory", and FirmwareUpdateUrl holds its URL. Numbers
/// and separators are therefore kept as strings rather than typed values.
/// </summary>
public class EinstellungSeedData : IEntityTypeConfiguration<DBEinstellungModel>
{
    /// <summary>
    /// Registers all rows in one HasData call. EF Core needs every seeded row to carry its key,
    /// which is why each Id is a parsed Guid literal rather than generated. Editing a Guid here
    /// counts as one row removed and another added, so whatever was stored under the old Id is
    /// deleted by the next migration. Two rows with the same Id are rejected when EF Core validates
    /// the model.
    /// </summary>
    public void Configure(EntityTypeBuilder<DBEinstellungModel> builder)
    {
        var initialtDate = new DateTime(2021, 3, 18);

        // Name holds the enum member's text, so renaming an enum member changes the stored key and
        // breaks lookups of rows that already exist. Wert is null throughout except in the
        // FirmwareUpdateUrl row, where Wert and DefaultWert hold the same URL and IsRequired is true.
        builder.HasData(
            new DBEinstellungModel
            {
                Id = Guid.Parse("23976042-9aa7-4f9a-854d-b469afe1b0e0"),
                Name = EnumEinstellungNamen.Sprachausgabe.ToString(),
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2021, 10, 20),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("7a6a5641-a1b7-46e9-8478-df7fb4da5856"),
                Name = EnumEinstellungNamen.SysLogPermanent.ToString(),
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2021, 12, 9),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.Allgemein
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("6bf43401-ca33-4f51-be15-9d1adbc4863b"),
                Name = EnumZTEinstellungNamen.BookingWildcard.ToString(),
                IsEnabled = true,
                IsRequired = false,
                DefaultIsEnabled = true,
                LastChange = new DateTime(2020, 3, 2),
                LastModifier = "Initial",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("d425ec8b-a885-4945-98d8-0dd09082821b"),
                Name = EnumZTEinstellungNamen.BookingRepeatedWarning.ToString(),
                IsEnabled = true,
                IsRequired = false,
                DefaultIsEnabled = true,
                LastChange = new DateTime(2020, 3, 2),
                LastModifier = "Initial",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("2a45cb93-2d5d-424b-bbee-24109c1cd0fd"),
                Name = EnumZTEinstellungNamen.BookingOkSeconds.ToString(),
                DefaultWert = "5",
                IsEnabled = true,
                IsRequired = false,
                DefaultIsEnabled = true,
                LastChange = new DateTime(2021, 6, 1),
                LastModifier = "Initial",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("a6df500f-133a-492e-81ea-910cb24b025c"),
                Name = EnumZTEinstellungNamen.BookingRepeatedPreventSeconds.ToString(),
                DefaultWert = "5",
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2021, 6, 1),
                LastModifier = "Initial",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("bab59299-8570-4868-85f7-dc6b96bf1ac3"),
                Name = EnumZTEinstellungNamen.BookingWildcardCategory.ToString(),
                DefaultWert = "WildcardCategory",
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2021, 9, 28),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("e8ec0528-fe8c-4960-b156-a1c2ffccdd28"),
                Name = EnumTCEinstellungNamen.BerechtigungsManagementActive.ToString(),
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2021, 8, 16),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZK
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("dff79194-a504-499b-bfcf-c2d9b03ddc7f"),
                Name = EnumEinstellungNamen.UpdateZEProfileByNotification.ToString(),
                IsEnabled = true,
                IsRequired = false,
                DefaultIsEnabled = true,
                LastChange = new DateTime(2022, 4, 19),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("128356d2-4a60-4be5-80b7-7dad8e886d00"),
                Name = EnumEinstellungNamen.UpdateZKProfileByNotification.ToString(),
                IsEnabled = true,
                IsRequired = false,
                DefaultIsEnabled = true,
                LastChange = new DateTime(2025, 2, 12),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZK
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("5e13448d-8bf7-42d0-a7be-79e86f2791db"),
                Name = EnumEinstellungNamen.UpdateEventsByNotification.ToString(),
                IsEnabled = true,
                IsRequired = false,
                DefaultIsEnabled = true,
                LastChange = new DateTime(2022, 12, 6),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("98ed64b2-dd21-4f60-a181-bb9eee37eb64"),
                Name = EnumEinstellungNamen.AutoSendSystemreport.ToString(),
                IsEnabled = true,
                IsRequired = false,
                DefaultIsEnabled = true,
                LastChange = new DateTime(2023, 1, 19),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.Allgemein
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("e94d2bca-c281-4150-b1d1-7e7a6486dc7b"),
                Name = EnumZTEinstellungNamen.ServerZeitzone.ToString(),
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2023, 3, 8),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("af933414-2a23-4ec4-a53c-cf478797b8be"),
                Name = EnumZTEinstellungNamen.BookingAutoOk.ToString(),
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2023, 11, 9),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("9e6cb1cd-7339-4716-aa13-9fe159c1985c"),
                Name = EnumZTEinstellungNamen.BookingDisplayAccountInfoOnConfirm.ToString(),
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2024, 2, 12),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("f9f1e051-872a-46e5-b2fc-d9c0dbe281ce"),
                Name = EnumZTEinstellungNamen.BookingEventValueSeparator.ToString(),
                DefaultWert = ";",
                IsEnabled = true,
                IsRequired = false,
                DefaultIsEnabled = true,
                LastChange = new DateTime(2024, 11, 13),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("6e66277d-4318-4d13-af51-12492596410f"),
                Name = EnumZTEinstellungNamen.DisableBeep.ToString(),
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2025, 3, 12),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("34cac67f-fe52-4028-b97f-a8875caaba8c"),
                Name = EnumZTEinstellungNamen.DisplayLanguage.ToString(),
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2025, 6, 3),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("04929ecd-8dab-4aec-85fb-9b48004d7746"),
                Name = EnumZTEinstellungNamen.HomeDisplayMessage.ToString(),
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2025, 6, 3),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("e13960c3-59cf-4048-9677-db87b117da6a"),
                Name = EnumZTEinstellungNamen.PinIdentifikationMinLength.ToString(),
                DefaultWert = "0",
                IsEnabled = true,
                IsRequired = false,
                DefaultIsEnabled = true,
                LastChange = new DateTime(2025, 6, 3),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("b8f3c77b-8ae3-43fa-9254-0239a85dcb5f"),
                Name = EnumZTEinstellungNamen.PinIdentifikationMaxLength.ToString(),
                DefaultWert = "7",
                IsEnabled = true,
                IsRequired = false,
                DefaultIsEnabled = true,
                LastChange = new DateTime(2025, 6, 3),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("a7ce48e7-dbe9-4462-8589-5f165d1a1f81"),
                Name = EnumZTEinstellungNamen.PinIdentifikationPrimary.ToString(),
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2025, 6, 13),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.ZW
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("1fa05cd4-7f4c-4e7c-bc68-8c2df0eb1d18"),
                Name = EnumEinstellungNamen.FirmwareUpdateUrl.ToString(),
                Wert = "https://updates.example/id/IDM.Service",
                DefaultWert = "https://updates.example/id/IDM.Service",
                IsEnabled = true,
                IsRequired = true,
                DefaultIsEnabled = true,
                LastChange = new DateTime(2025, 9, 9),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.Allgemein
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("442a60c3-096a-4b64-a473-de2225d9e7a5"),
                Name = EnumEinstellungNamen.SysServiceSsh.ToString(),
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2026, 9, 23),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.Allgemein
            },
            new DBEinstellungModel
            {
                Id = Guid.Parse("050f88a7-4cae-4ebd-bd22-db22bbf4cdeb"),
                Name = EnumEinstellungNamen.SysServiceFtp.ToString(),
                IsEnabled = false,
                IsRequired = false,
                DefaultIsEnabled = false,
                LastChange = new DateTime(2026, 9, 23),
                LastModifier = "EinstellungSeedData",
                Scope = EnumEinstellungScope.Allgemein
            }
        );
    }
}
