/*
 * Maps DBPasswortStatusModel onto TAB_PASSWORTSTATUS and makes both admin reset fields required.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Base.Service.DBContext.Configuration.EntityTypeConfigurations;

internal class TabPasswortStatusEntityTypeConfiguration : IEntityTypeConfiguration<DBPasswortStatusModel>
{
    /// <summary>
    /// Konfiguriert die Bedingungen der DBPasswortStatusModel für die Datenbank.
    /// </summary>
    public void Configure(EntityTypeBuilder<DBPasswortStatusModel> builder)
    {
        #region Configurations

        builder.ToTable("TAB_PASSWORTSTATUS");

        // No HasColumnName is set here, so these two columns take their names by EF Core
        // convention from the property names, unlike the upper-case names in the sibling
        // configurations.
        builder.Property(b => b.LastResetAdmin)
            .IsRequired();

        builder.Property(b => b.LastResetAdminSuccess)
            .IsRequired();
        #endregion
    }
}
