/*
 * Maps DBRegisterDeviceModel onto TAB_REGISTERDEVICE and keeps the property names as column names.
 * It marks every property except the two device tokens as required.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Base.Service.DBContext.Configuration.EntityTypeConfigurations
{
    internal class TabRegisterDeviceEntityTypeConfiguration : IEntityTypeConfiguration<DBRegisterDeviceModel>
    {
        #region Public Methods

        /// <summary>
        /// Konfiguriert die Bedingungen der DBRegisterDeviceModel für die Datenbank.
        /// </summary>
        public void Configure(EntityTypeBuilder<DBRegisterDeviceModel> builder)
        {
            builder.ToTable("TAB_REGISTERDEVICE");

            builder.Property(b => b.ServiceUrl).IsRequired();
            builder.Property(b => b.DeviceAuthSecret).IsRequired();
            builder.Property(b => b.MandantName).IsRequired();
            builder.Property(b => b.IsActive_SendDataHubEvent).IsRequired();
            builder.Property(b => b.IsActive_GetDataFromManagement).IsRequired();
            builder.Property(b => b.IsActive_DisabledSslCertificateValidation).IsRequired();
            // RegisterDeviceState is an enum, so EF Core stores its underlying integer value by
            // convention.
            builder.Property(b => b.RegisterDeviceState).IsRequired();
            // If IdmMATToken is left null on insert, EF Core leaves it out and the database stores
            // an empty string, so the required column is filled without a token.
            builder.Property(b => b.IdmMATToken).IsRequired().HasDefaultValue(string.Empty);
            // These two tokens get no options and are registered with convention settings only.
            builder.Property(b => b.ZkmTuercontrollerToken);
            builder.Property(b => b.ZwmZeiterfassungsgeraetToken);
        }
        #endregion
    }
}
