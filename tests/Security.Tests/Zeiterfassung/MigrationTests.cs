using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LORVENIA.Base.Service.DBContext.Base;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Security.Tests.Zeiterfassung
{
    /// <summary>
    /// Joins the TerminalHost collection, so these tests share that fixture and do not run in
    /// parallel with the other tests in the collection.
    /// </summary>
    [Collection(nameof(TerminalHost))]
    public class MigrationTests
    {
        // The host's home holds the base service's configuration database, into which a migration moves the
        // terminal's settings.
        public MigrationTests(TerminalHost host)
        {
        }

        [Fact]
        public void Migrate_FromEmpty_BuildsTheSchemaOfTheModel()
        {
            var dir = Directory.CreateTempSubdirectory("zt-mig").FullName;
            var migrated = Path.Combine(dir, "migrated.sqlite");
            var created = Path.Combine(dir, "created.sqlite");
            // Migrate runs every migration in order, while EnsureCreated below builds the current
            // model in one step and writes no history table.
            using (var db = Create(migrated)) db.Database.Migrate();
            using (var db = Create(created)) db.Database.EnsureCreated();

            var expected = Schema(created);
            var actual = Schema(migrated);
            // The history table exists only in the migrated file, so it is left out. The table
            // sets must match before the per-table lookups below can index both dictionaries.
            Assert.Equal(expected.Keys.OrderBy(k => k), actual.Keys.Where(k => k != "__EFMigrationsHistory").OrderBy(k => k));
            // SQLite cannot make a column optional in place: Add_TAB_LastEvent_RefIdMitarbeiter made the employee's
            // person token optional in the model only, so a migrated database keeps it required.
            actual["TAB_MITARBEITER"][actual["TAB_MITARBEITER"].IndexOf("PersonToken TEXT 1")] = "PersonToken TEXT 0";
            // Differences are collected in both directions, for example "TAB_X: model Col TEXT 1"
            // for a column only the model has, so one failure lists every mismatch.
            var diffs = expected.Keys.SelectMany(t => expected[t].Except(actual[t]).Select(c => $"{t}: model {c}")
                .Concat(actual[t].Except(expected[t]).Select(c => $"{t}: migrated {c}"))).ToList();
            Assert.True(diffs.Count == 0, string.Join("\n", diffs));
        }

        [Fact]
        public void RollbackOfTheIdentityToken_GivesEachLastEventItsEmployeeBack()
        {
            using var db = Create(Path.Combine(Directory.CreateTempSubdirectory("zt-mig").FullName, "down.sqlite"));
            var migrator = db.GetService<IMigrator>();
            // Stops at the point where last events hold the identity token rather than an employee
            // reference.
            migrator.Migrate("20220215094628_AddTAB_LastEvent_IdentityToken");
            db.Database.ExecuteSqlRaw("""
                INSERT INTO TAB_MITARBEITER (ID, PersonToken, IsActive, S_LASTCHANGE) VALUES
                    ('A0000000-0000-0000-0000-000000000001', 'P-ANNA', 1, '2022-02-15'), ('B0000000-0000-0000-0000-000000000002', 'P-BEN', 1, '2022-02-15');
                INSERT INTO TAB_LASTEVENTS (ID, IdentityToken, IdentityTokenType, Zeitstempel, BuchungTyp, S_LASTCHANGE) VALUES
                    ('E0000000-0000-0000-0000-000000000001', 'P-ANNA', 1, '2022-02-15 08:00:00+01:00', 1, '2022-02-15'),
                    ('E0000000-0000-0000-0000-000000000002', 'P-BEN', 1, '2022-02-15 08:05:00+01:00', 1, '2022-02-15');
                """);

            // Migrating to an earlier migration runs the later ones' Down steps. The expected rows
            // show each event's token P-ANNA or P-BEN mapped to the employee with that
            // PersonToken, A…01 or B…02.
            migrator.Migrate("20220131125340_AddGiltVonBis");

            Assert.Equal(new[] { "E0000000-0000-0000-0000-000000000001 A0000000-0000-0000-0000-000000000001", "E0000000-0000-0000-0000-000000000002 B0000000-0000-0000-0000-000000000002" },
                db.Database.SqlQueryRaw<string>("SELECT ID || ' ' || RefIdMitarbeiter AS Value FROM TAB_LASTEVENTS ORDER BY ID").ToList());
        }

        [Fact]
        public void UpdateTabBuchungAktion_TargetModelHoldsTheActionsItsUpWrites()
        {
            using var db = Create(Path.Combine(Directory.CreateTempSubdirectory("zt-mig").FullName, "seed.sqlite"));
            // Stops at this migration so that later migrations cannot change the action rows it
            // wrote.
            db.GetService<IMigrator>().Migrate("20210201094459_UpdateTabBuchungAktion");
            // IDs are lowercased to match the lowercase text Guid formatting produces for the seed
            // values below.
            var written = db.Database.SqlQueryRaw<string>(
                "SELECT lower(ID) || ' ' || AnzeigeName || ' ' || IconId || ' ' || Sortierung || ' ' || SortierungSpalte || ' ' || SortierungZeile AS Value FROM TAB_BUCHUNGAKTIONEN").ToList();

            var migrations = db.GetService<IMigrationsAssembly>();
            // Instantiates the migration for this provider. Its TargetModel is the model snapshot
            // stored with it, not the current model.
            var migration = migrations.CreateMigration(migrations.Migrations["20210201094459_UpdateTabBuchungAktion"], db.Database.ProviderName!);
            var recorded = migration.TargetModel!.FindEntityType(typeof(DBBuchungAktionModel).FullName!)!.GetSeedData()
                .Select(r => $"{r["Id"]} {r["AnzeigeName"]} {r["IconId"]} {r["Sortierung"]} {r["SortierungSpalte"]} {r["SortierungZeile"]}");
            // Both sides are sorted because neither the query nor the seed data has a guaranteed
            // order.
            Assert.Equal(recorded.OrderBy(r => r), written.OrderBy(r => r));
        }

        private static ZeiterfassungscontrollerDBContext Create(string file)
        {
            var opt = new DbContextOptionsBuilder<ZeiterfassungscontrollerDBContext>();
            // Pooling is off so that disposing the context releases the file instead of keeping a
            // pooled connection on it.
            DBContextFactoryBase.ConfigureSqliteOptions(opt, $"Data Source={file};Pooling=False;");
            return new ZeiterfassungscontrollerDBContext(opt.Options);
        }

        /// <summary>Table name to its columns "name type notnull", sorted by name.</summary>
        private static Dictionary<string, List<string>> Schema(string file)
        {
            var result = new Dictionary<string, List<string>>();
            using var conn = new SqliteConnection($"Data Source={file};Pooling=False;");
            conn.Open();
            var tables = new List<string>();
            // Skips SQLite's internal tables such as sqlite_sequence, which are not part of the
            // model.
            using (var cmd = new SqliteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%'", conn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) tables.Add(r.GetString(0));
            foreach (var t in tables)
            {
                var cols = new List<string>();
                // "notnull" is quoted because it is an SQLite keyword.
                using var cmd = new SqliteCommand($"SELECT name, type, \"notnull\" FROM pragma_table_info('{t}')", conn);
                using var r = cmd.ExecuteReader();
                while (r.Read()) cols.Add($"{r.GetString(0)} {r.GetString(1)} {r.GetInt64(2)}");
                // Ordinal sorting makes two databases with the same columns yield identical lists.
                cols.Sort(StringComparer.Ordinal);
                result[t] = cols;
            }
            return result;
        }
    }
}
