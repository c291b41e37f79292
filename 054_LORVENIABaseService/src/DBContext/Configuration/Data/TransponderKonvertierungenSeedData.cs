/*
 * Supplies seed rows for the transponder conversion table through EF Core's
 * IEntityTypeConfiguration, so the rows become part of the model and are written by migrations
 * once the configuration is applied to the model builder. Each row is one conversion step
 * belonging to the transponder settings record named by RefIdTransponderEinstellungen. OrderNr
 * sets the position of a step among the steps that share that reference. The seven steps cover
 * five settings records: two records have a two-step chain and three have a single step.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.TransponderConvertData.Contract.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Base.Service.DBContext.Configuration.Data
{
    /// <summary>
    /// Holds no state; all of its work happens in Configure, which EF Core calls when this class is
    /// applied to the model builder.
    /// </summary>
    public class TransponderKonvertierungenSeedData : IEntityTypeConfiguration<DBTransponderKonvertierungenModel>
    {
        /// <summary>
        /// Only adds data and configures no columns or keys, so it relies on a table mapping set up
        /// elsewhere. HasData needs every key value given explicitly, which is why each Id is a
        /// literal GUID. As an example of a chain, the record ending in 07 first runs
        /// Rechts_Abschneiden with value 2 at OrderNr 1 and then Resultierende_Laenge with value 10
        /// at OrderNr 2. The record ending in 02 starts with Nummer_Byteweise_Invertieren before
        /// the same length step.
        /// </summary>
        public void Configure(EntityTypeBuilder<DBTransponderKonvertierungenModel> builder)
        {
            // A fixed date rather than DateTime.Now keeps the seed values constant. EF Core
            // compares them against the last migration snapshot, and a changing timestamp would
            // put an update of every row into each new migration. All seven rows share this one
            // value.
            DateTime defaultDate = new DateTime(2020, 02, 17);

            // Seed rows are matched by Id across migrations, so each Id must stay fixed and
            // unique; changing one yields a delete plus an insert.
            // TransponderKonvertierungstypValue is read according to the type: 10 for Resultierende_Laenge,
            // 2 for Rechts_Abschneiden, 0 on the reversal step. LastModifier uses nameof, so the recorded
            // name follows a rename of the class.
            builder.HasData(
                new DBTransponderKonvertierungenModel()
                {
                    Id = Guid.Parse("00000001-bbbb-0000-0000-000000000002"),
                    RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000002"),
                    TransponderKonvertierungstyp = EnumTransponderKonvertierung.Nummer_Byteweise_Invertieren,
                    TransponderKonvertierungstypValue = 0,
                    OrderNr = 1,
                    Comment = "Hitag Nr. invers",
                    LastChange = defaultDate,
                    LastModifier = nameof(TransponderKonvertierungenSeedData)
                },
                new DBTransponderKonvertierungenModel()
                {
                    Id = Guid.Parse("00000002-bbbb-0000-0000-000000000002"), 
                    RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000002"),
                    TransponderKonvertierungstyp = EnumTransponderKonvertierung.Resultierende_Laenge,
                    TransponderKonvertierungstypValue = 10,
                    OrderNr = 2,
                    Comment = "Hitag 10 Stellen",
                    LastChange = defaultDate,
                    LastModifier = nameof(TransponderKonvertierungenSeedData)
                },
                new DBTransponderKonvertierungenModel()
                {
                    Id = Guid.Parse("00000004-bbbb-0000-0000-000000000006"),
                    RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000006"),
                    TransponderKonvertierungstyp = EnumTransponderKonvertierung.Resultierende_Laenge,
                    TransponderKonvertierungstypValue = 10,
                    OrderNr = 1,
                    Comment = "Mifare 10 Stellen",
                    LastChange = defaultDate,
                    LastModifier = nameof(TransponderKonvertierungenSeedData)
                },
                new DBTransponderKonvertierungenModel()
                {
                    Id = Guid.Parse("00000005-bbbb-0000-0000-000000000007"),
                    RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000007"),
                    TransponderKonvertierungstyp = EnumTransponderKonvertierung.Rechts_Abschneiden,
                    TransponderKonvertierungstypValue = 2,
                    OrderNr = 1,
                    Comment = "Desfire rechts abschneiden",
                    LastChange = defaultDate,
                    LastModifier = nameof(TransponderKonvertierungenSeedData)
                },
                new DBTransponderKonvertierungenModel()
                {
                    Id = Guid.Parse("00000006-bbbb-0000-0000-000000000007"),
                    RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000007"),
                    TransponderKonvertierungstyp = EnumTransponderKonvertierung.Resultierende_Laenge,
                    TransponderKonvertierungstypValue = 10,
                    OrderNr = 2,
                    Comment = "Desfire 10 Stellen",
                    LastChange = defaultDate,
                    LastModifier = nameof(TransponderKonvertierungenSeedData)
                },
                new DBTransponderKonvertierungenModel()
                {
                    Id = Guid.Parse("00000007-bbbb-0000-0000-000000000005"),
                    RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000005"),
                    TransponderKonvertierungstyp = EnumTransponderKonvertierung.Resultierende_Laenge,
                    TransponderKonvertierungstypValue = 10,
                    OrderNr = 1,
                    Comment = "Legic 10 Stellen",
                    LastChange = defaultDate,
                    LastModifier = nameof(TransponderKonvertierungenSeedData)
                },
                new DBTransponderKonvertierungenModel()
                {
                    Id = Guid.Parse("00000008-bbbb-0000-0000-000000000004"),
                    RefIdTransponderEinstellungen = Guid.Parse("00000000-bbbb-0000-0000-000000000004"),
                    TransponderKonvertierungstyp = EnumTransponderKonvertierung.Resultierende_Laenge,
                    TransponderKonvertierungstypValue = 10,
                    OrderNr = 1,
                    Comment = "V4050 10 Stellen",
                    LastChange = defaultDate,
                    LastModifier = nameof(TransponderKonvertierungenSeedData)
                }
            );
        }
    }
}
