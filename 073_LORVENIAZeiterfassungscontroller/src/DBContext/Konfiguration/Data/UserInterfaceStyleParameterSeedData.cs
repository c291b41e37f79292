/*
 * Seeds two user-interface style rows through Entity Framework Core model seeding, so that
 * migrations insert them and later migrations update them. Each row gives every style setting a
 * matching Default property with the same starting value. Each row is tied to one device type
 * through DeviceIdentityScope.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Data
{
    /// <summary>
    /// Keeps the seeding outside the DbContext. It only adds seed data and configures no keys,
    /// columns or relations.
    /// </summary>
    public class UserInterfaceStyleParameterSeedData : IEntityTypeConfiguration<DBUserInterfaceStyleParameterModel>
    {
        public void Configure(EntityTypeBuilder<DBUserInterfaceStyleParameterModel> builder)
        {
            // This is a fixed value and not DateTime.Now. EF Core compares seed values with the
            // migration snapshot, so a changing timestamp would make every new migration emit an
            // update for both rows.
            var stamp = new DateTime(2022, 7, 13);

            // EF Core requires explicit key values for seed data and uses them to match rows
            // between migrations, so these Guids must stay fixed. Editing one Guid turns into a
            // delete and an insert. IconCollection and DeviceIdentityScope store enum member names
            // via ToString, so renaming an enum member changes the stored strings.
            builder.HasData(
                new DBUserInterfaceStyleParameterModel()
                {
                    Id = Guid.Parse("65084c18-a4fb-4c3d-9560-6bbe51a5e19e"),

                    TextColor = "#BABDBD",
                    TextColorDefault = "#BABDBD",
                    ActiveColor = "#2196F3",
                    ActiveColorDefault = "#2196F3",
                    DisplayBackgroundColor = "#000000",
                    DisplayBackgroundColorDefault = "#000000",
                    ClockLargeColor = "#BABDBD",
                    ClockLargeColorDefault = "#BABDBD",
                    ListButtonFillColor = "#464545",
                    ListButtonFillColorDefault = "#464545",
                    ListButtonTextColor = "#2196F3",
                    ListButtonTextColorDefault = "#2196F3",
                    TextStatusColor = "#BABDBD",
                    TextStatusColorDefault = "#BABDBD",
                    ThirdColor = "#FFFF00",
                    ThirdColorDefault = "#FFFF00",
                    IconCollection = EnumIconCollectionTypes.FontAwesome.ToString(),
                    IconCollectionDefault = EnumIconCollectionTypes.FontAwesome.ToString(),
                    AnalogClockEnabled = false,
                    AnalogClockEnabledDefault = false,

                    DeviceIdentityScope = EnumDeviceIdentityDeviceTypes.LORVENIACoreDevice.ToString(),

                    LastChange = stamp,
                    LastModifier = nameof(UserInterfaceStyleParameterSeedData)
                }
            );
            // A second HasData call adds to the same seed set. This row's Id must differ from the
            // first row's Id. It changes the text-related colors, the icon collection and the
            // device scope.
            builder.HasData(
               new DBUserInterfaceStyleParameterModel()
               {
                   Id = Guid.Parse("3ba451dc-a5a5-4d8a-817b-81ae3f2993b5"),

                   TextColor = "#FAFAFA",
                   TextColorDefault = "#FAFAFA",
                   ActiveColor = "#2196F3",
                   ActiveColorDefault = "#2196F3",
                   DisplayBackgroundColor = "#000000",
                   DisplayBackgroundColorDefault = "#000000",
                   ClockLargeColor = "#FAFAFA",
                   ClockLargeColorDefault = "#FAFAFA",
                   ListButtonFillColor = "#464545",
                   ListButtonFillColorDefault = "#464545",
                   ListButtonTextColor = "#FAFAFA",
                   ListButtonTextColorDefault = "#FAFAFA",
                   TextStatusColor = "#BBBABABA",
                   TextStatusColorDefault = "#BBBABABA",
                   ThirdColor = "#FFFF00",
                   ThirdColorDefault = "#FFFF00",
                   IconCollection = EnumIconCollectionTypes.FeatherIcon.ToString(),
                   IconCollectionDefault = EnumIconCollectionTypes.FeatherIcon.ToString(),
                   AnalogClockEnabled = false,
                   AnalogClockEnabledDefault = false,

                   DeviceIdentityScope = EnumDeviceIdentityDeviceTypes.LORVENIAHardwareAdapter.ToString(),

                   LastChange = stamp,
                   LastModifier = nameof(UserInterfaceStyleParameterSeedData)
               }
           );
        }
    }
}
