/*
 * Records the EF Core model as it stands once the MigrateRsaKey migration is applied, for the
 * configuration context named in the DbContext attribute. EF Core uses this snapshot when working
 * out the schema changes of later migrations, so it must match the entity mappings. It maps two
 * tables: Settings, with nullable flags stored as INTEGER, and SecuritySettings, which stores a
 * public and private key as text.
 */
using LORVENIA.Base.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20250227124050_MigrateRsaKey")]
    public partial class MigrateRsaKey : Migration
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder.HasAnnotation("ProductVersion", "8.0.13");
            // Entities are named by string, so this model does not depend on the CLR types still
            // existing.
            modelBuilder.Entity("RENBETIX.Extensions.LORVENIA.Abstracts.Settings.SettingsEntity", b =>
                {
                    b.Property<string>("AgendaId")
                        .HasColumnType("TEXT");

                    b.Property<string>("DCControllerId")
                        .HasColumnType("TEXT");

                    // A nullable bool maps to a nullable INTEGER column.
                    b.Property<bool?>("ImportIdOnEnccoding")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("ImportLastnameOnEnccoding")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("ImportPictureOnEnccoding")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("UseWaTT")
                        .HasColumnType("INTEGER");

                    // Composite key: each pair of AgendaId and DCControllerId can have at most one
                    // Settings row.
                    b.HasKey("AgendaId", "DCControllerId");

                    b.ToTable("Settings");
                });

            modelBuilder.Entity("LORVENIA.Base.Service.Security.Entities.SecuritySettingsEntity", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<string>("PrivateKey")
                        .HasColumnType("TEXT");

                    b.Property<string>("PublicKey")
                        .HasColumnType("TEXT");

                    // Id alone is the key, so each Id holds exactly one key pair.
                    b.HasKey("Id");

                    b.ToTable("SecuritySettings");
                });
#pragma warning restore 612, 618
        }
    }
}
