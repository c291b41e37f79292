/*
 * Maps DBProfilSignierungModel onto TAB_PROFILSIGNIERUNG with upper-case column names and requires
 * mode and scope.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Base.Service.DBContext.Configuration.EntityTypeConfigurations
{
    internal class TabProfilSignierungEntityTypeConfiguration : IEntityTypeConfiguration<DBProfilSignierungModel>
    {
        #region Public Methods

        /// <summary>
        /// Konfiguriert die Bedingungen der DBProfilSignierungModel für die Datenbank.
        /// </summary>
        public void Configure(EntityTypeBuilder<DBProfilSignierungModel> builder)
        {
            builder.ToTable("TAB_PROFILSIGNIERUNG");
            builder.Property(b => b.Mode).IsRequired().HasColumnName("MODE");
            builder.Property(b => b.Scope).IsRequired().HasColumnName("SCOPE");
            // LastKeyUpdate is not marked required, but because it is a non-nullable
            // DateTimeOffset, EF Core still maps it as required.
            builder.Property(b => b.LastKeyUpdate).HasColumnName("LASTKEYUPDATE");
            // Key and LastKeySource are declared string?, so a row can be stored without them.
            // Only LastKeySource is capped, at 512 characters.
            builder.Property(b => b.Key).HasColumnName("KEY");
            builder.Property(b => b.LastKeySource).HasColumnName("LASTKEYSOURCE").HasMaxLength(512);
        }
        #endregion
    }
}
