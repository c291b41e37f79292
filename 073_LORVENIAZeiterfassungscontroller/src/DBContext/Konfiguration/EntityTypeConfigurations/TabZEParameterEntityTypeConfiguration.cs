/*
 * Maps DBZEParameterModel to TAB_ZEPARAMETER as a key/value table in which each Key may appear
 * only once.
 */
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.EntityTypeConfigurations
{
    /// <summary>
    /// acces to table tab_zeparameter
    /// </summary>
    class TabZEParameterEntityTypeConfiguration : IEntityTypeConfiguration<DBZEParameterModel>
    {
        public void Configure(EntityTypeBuilder<DBZEParameterModel> builder)
        {
            builder.ToTable("TAB_ZEPARAMETER");

            builder.Property(b => b.Key).IsRequired();
            builder.Property(b => b.Value).IsRequired();
            // The named unique index makes a second insert with an existing Key fail in the
            // database, so changing a parameter means updating its row.
            builder.HasIndex(b => b.Key).IsUnique().HasDatabaseName("UQ_TAB_ZEPARAMETER_KEY");
        }
    }
}
