/*
 * Seeds the table of DBEingangPortaktionDefinitionModel rows, each linking one Eingang definition
 * to one Portaktion definition together with MinAnzahl, MaxAnzahl, AutomappingAnzahl, a Sortierung
 * value and a text Comment. The single Configure method hands a fixed list of literal rows to
 * Entity Framework Core's HasData, so the rows reach the database through generated migrations
 * rather than through code run at startup. The rows fall into six blocks, one per
 * RefIdEingangDefinition value. Many Portaktion references recur in several blocks, each time
 * under a different Id. Because nothing here is computed at runtime, any edit to a value shows up
 * as a change in the next migration that is added.
 */
using System;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data
{
    /// <summary>
    /// Entity type configuration for DBEingangPortaktionDefinitionModel that carries only seed rows
    /// and sets no columns, keys or relationships; other configuration of the same entity type can
    /// sit elsewhere without clashing with it. Implementing IEntityTypeConfiguration lets the model
    /// builder apply it, either through ApplyConfiguration with an instance or through an assembly
    /// scan in OnModelCreating. The class keeps no fields and no state, so applying it twice to the
    /// same builder adds the same rows again; EF Core then sees the same key values twice when the
    /// model is built and does not treat them as new rows.
    /// </summary>
    public class EingangPortaktionDefinitionSeedData : IEntityTypeConfiguration<DBEingangPortaktionDefinitionModel>
    {
        /// <summary>
        /// Called by EF Core while the model is being built, before any query or migration runs; it
        /// makes one HasData call and returns. The builder argument is supplied by the framework
        /// for the DBEingangPortaktionDefinitionModel entity type, and the seed rows are stored as
        /// model metadata. They are written to the database only when a migration containing them
        /// is applied, or when EnsureCreated builds the schema. Nothing here touches a DbContext or
        /// a connection, so the method does no I/O and cannot fail on database errors; a wrong
        /// value only surfaces when a migration is generated or applied.
        /// </summary>
        public void Configure(EntityTypeBuilder<DBEingangPortaktionDefinitionModel> builder)
        {
            // Shared LastChange value for the first five blocks of rows; the sixth block sets its
            // own DateTime literal on each row instead. The value has to stay constant: EF Core
            // compares seed rows with the model snapshot each time a migration is added, so a
            // value such as DateTime.Now would differ on every build and produce an update for
            // every row in every new migration. This DateTime is created without a time part and
            // with Kind Unspecified. Changing it here rewrites LastChange for all rows that use it
            // in the next migration.
            DateTime CreateDate = new DateTime(2020, 2, 17);

            // HasData needs every key value set in code, and EF Core matches these rows against
            // the previous snapshot by key, emitting insert, update or delete statements for the
            // differences. In every row the Id repeats the first group of its
            // RefIdEingangDefinition and the second group of its RefIdPortaktionDefinition, so a
            // Portaktion used in two blocks still gets a distinct Id per block. Sortierung can
            // repeat inside a block (50, 100 and 120 each occur twice in the first block), so it
            // does not decide the order among tied rows. Across the rows MinAnzahl is 0 or 1,
            // MaxAnzahl is 1 or 2, and AutomappingAnzahl is never above MaxAnzahl.
            builder.HasData
            (
                // 1. Tuercontroller ohne EMA
                new DBEingangPortaktionDefinitionModel // Eingang 1 Ausweis lesen
                {
                    Id = Guid.Parse("e0100000-0101-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0101-0000-5000-000000000000"), // Ausweis lesen
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 10, AutomappingAnzahl = 1, Comment = "Standardeingang Ausweis lesen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Zutritt frei
                {
                    Id = Guid.Parse("e0100000-0004-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0004-0000-5000-000000000000"), // Zutritt frei (Zeit - LED grün)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 20, AutomappingAnzahl = 1, Comment = "Standardeingang Zutritt frei signalisieren (Zeit)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel
                {
                    Id = Guid.Parse("e0100000-0005-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0005-0000-5000-000000000000"), // Zutritt frei (Seq - LED grün)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 30, AutomappingAnzahl = 1, Comment = "Standardeingang Zutritt frei signalisieren (Seq)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Zutritt verweigert (LED rot)
                {
                    Id = Guid.Parse("e0100000-0008-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0008-0000-5000-000000000000"), // Zutritt verweigert (Seq)
                    MinAnzahl = 0, MaxAnzahl = 2, Sortierung = 40, AutomappingAnzahl = 2, Comment = "Standardeingang Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Türrelais schalten
                {
                    Id = Guid.Parse("e0100000-0001-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0001-0000-5000-000000000000"), // Türrelais schalten
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 50, AutomappingAnzahl = 1, Comment = "Standardeingang Türrelais schalten",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Sabotageport überwachen
                {
                    Id = Guid.Parse("e0100000-0108-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0108-0000-5000-000000000000"), // Sabotageport überwachen
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 80, AutomappingAnzahl = 1, Comment = "Standardeingang Sabotageport Wandleser überwachen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Sabotageport IOBox überwachen
                {
                    Id = Guid.Parse("e0100000-0109-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0109-0000-5000-000000000000"), // Sabotageport IOBox überwachen
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 82, AutomappingAnzahl = 0, Comment = "Standardeingang Sabotageport IOBox überwachen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Alarm signalisieren (LED rot Seq)
                {
                    Id = Guid.Parse("e0100000-0017-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0017-0000-5000-000000000000"), // LED rot (Seq)
                    MinAnzahl = 0, MaxAnzahl = 2, Sortierung = 100, AutomappingAnzahl = 2, Comment = "Standardeingang Alarm signalisieren (Seq)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Alarm signalisieren (LED rot Zeit)
                {
                    Id = Guid.Parse("e0100000-0016-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0016-0000-5000-000000000000"), // LED rot (Zeit)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 100, AutomappingAnzahl = 1, Comment = "Standardeingang Alarm signalisieren (Zeit)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Türrückmelder überwachen
                {
                    Id = Guid.Parse("e0100000-0102-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0102-0000-5000-000000000000"), // Türrückmelder überwachen
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 60, AutomappingAnzahl = 1, Comment = "Standardeingang Türrückmelder überwachen",
                    LastChange = CreateDate,   
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Tasterport überwachen
                {
                    Id = Guid.Parse("e0100000-0106-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0106-0000-5000-000000000000"), // Tasterport überwachen
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 90, AutomappingAnzahl = 1, Comment = "Standardeingang Tasterport überwachen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Zutritt Dauerfrei (LED grün)
                {
                    Id = Guid.Parse("e0100000-0006-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0006-0000-5000-000000000000"), // Zutritt frei (LED grün - Daueranzeige)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 300, AutomappingAnzahl = 1, Comment = "Standardeingang Zutritt Dauerfrei signalisieren",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Türrelais dauerhaft schalten (Dauerfrei)
                {
                    Id = Guid.Parse("e0100000-0003-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0003-0000-5000-000000000000"), // Tür dauerhaft öffnen
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 50, AutomappingAnzahl = 1, Comment = "Standardeingang Türrelais dauerfrei schalten",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Transponder-Schreiben erfolgreich (LED grün)
                {
                    Id = Guid.Parse("e0100000-0205-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0205-0000-5000-000000000000"), // Transponder-Schreiben erfolgreich (LED grün - Seq)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 110, AutomappingAnzahl = 0, Comment = "Standardeingang Transponder-Schreiben erfolgreich signalisieren (Seq)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel
                {
                    Id = Guid.Parse("e0100000-0206-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0206-0000-5000-000000000000"), // Transponder-Schreiben erfolgreich (LED grün - Zeit)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 120, AutomappingAnzahl = 0, Comment = "Standardeingang Transponder-Schreiben erfolgreich signalisieren (Zeit)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Transponder-Schreiben fehlgeschlagen (LED rot - Seq)
                {
                    Id = Guid.Parse("e0100000-0208-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0208-0000-5000-000000000000"), // Transponder-Schreiben fehlgeschlagen (LED rot - Seq)
                    MinAnzahl = 0, MaxAnzahl = 2, Sortierung = 120, AutomappingAnzahl = 2, Comment = "Standardeingang Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 1 Transponder-Schreiben nach Wiederholung fehlgeschlagen (LED rot - Zeitdauer)
                {
                    Id = Guid.Parse("e0100000-0209-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0209-0000-5000-000000000000"), // Transponder-Schreiben nach Wiederholung fehlgeschlagen - (LED rot - Zeitdauer)
                    MinAnzahl = 0, MaxAnzahl = 2, Sortierung = 130, AutomappingAnzahl = 2, Comment = "Standardeingang Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },

                // 2. Tuercontroller mit EMA, elektrischen Schließzylinder
                new DBEingangPortaktionDefinitionModel // Eingang 2 Ausweis lesen
                {
                    Id = Guid.Parse("e0200000-0101-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0200000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0101-0000-5000-000000000000"), // Ausweis lesen
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 10, AutomappingAnzahl = 1, Comment = "Eingang mit elektr. Schließzylinder Ausweis lesen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 2 (LED rot)
                {
                    Id = Guid.Parse("e0200000-0008-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0200000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0008-0000-5000-000000000000"), // Zutritt verweigert (Seq) 1xHupe, LED rot
                    MinAnzahl = 0, MaxAnzahl = 2, Sortierung = 40, AutomappingAnzahl = 2, Comment = "Eingang mit elektr. Schließzylinder Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 2 Türrelais schalten
                {
                    Id = Guid.Parse("e0200000-0001-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0200000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0001-0000-5000-000000000000"), // Türrelais schalten
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 50, AutomappingAnzahl = 1, Comment = "Eingang mit elektr. Schließzylinder Türrelais schalten",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 2 Funkverbindung schließen
                {
                    Id = Guid.Parse("e0200000-0041-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0200000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0041-0000-5000-000000000000"), // Funkverbindung schließen
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 999, AutomappingAnzahl = 1, Comment = "Eingang mit elektr. Schließzylinder Funkverbindung schließen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },

                // 3. Tuercontroller mit EMA, elektrischen Schließzylinder, passive I/O Box
                new DBEingangPortaktionDefinitionModel // Ausweis lesen
                {
                    Id = Guid.Parse("e0300000-0101-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0101-0000-5000-000000000000"), // Ausweis lesen
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 10, AutomappingAnzahl = 1, Comment = "EMApassiv Ausweis lesen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel
                {
                    Id = Guid.Parse("e0300000-0004-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0004-0000-5000-000000000000"), // Zutritt frei (Zeit - LED grün)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 20, AutomappingAnzahl = 1, Comment = "EMApassiv Zutritt frei signalisieren (Zeit)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel
                {
                    Id = Guid.Parse("e0300000-0005-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0005-0000-5000-000000000000"), // Zutritt frei (Seq - LED grün)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 30, AutomappingAnzahl = 1, Comment = "EMApassiv Zutritt frei signalisieren (Seq)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel
                {
                    Id = Guid.Parse("e0300000-0008-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0008-0000-5000-000000000000"), // Zutritt verweigert (Seq)
                    MinAnzahl = 0, MaxAnzahl = 2, Sortierung = 40, AutomappingAnzahl = 2, Comment = "EMApassiv Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Türrelais schalten
                {
                    Id = Guid.Parse("e0300000-0001-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0001-0000-5000-000000000000"), // Türrelais schalten
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 50, AutomappingAnzahl = 1, Comment = "EMApassiv Türrelais schalten",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Sabotageport überwachen
                {
                    Id = Guid.Parse("e0300000-0108-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0108-0000-5000-000000000000"), // Sabotageport überwachen
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 80, AutomappingAnzahl = 1, Comment = "EMApassiv Sabotageport Wandleser überwachen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Sabotageport IOBox überwachen
                {
                    Id = Guid.Parse("e0300000-0109-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0109-0000-5000-000000000000"), // Sabotageport IOBox überwachen
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 82, AutomappingAnzahl = 0, Comment = "Standardeingang Sabotageport IOBox überwachen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Alarm signalisieren (LED rot Seq)
                {
                    Id = Guid.Parse("e0300000-0017-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0017-0000-5000-000000000000"), // LED rot (Seq)
                    MinAnzahl = 0, MaxAnzahl = 2, Sortierung = 100, AutomappingAnzahl = 2, Comment = "EMApassiv Alarm signalisieren (Seq)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Alarm signalisieren (LED rot Zeit)
                {
                    Id = Guid.Parse("e0300000-0016-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0016-0000-5000-000000000000"), // LED rot (Zeit)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 100, AutomappingAnzahl = 1, Comment = "EMApassiv Alarm signalisieren (Zeit)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Tasterport überwachen
                {
                    Id = Guid.Parse("e0300000-0106-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0106-0000-5000-000000000000"), // Tasterport überwachen
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 90, AutomappingAnzahl = 0, Comment = "EMApassiv Tasterport überwachen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Zutritt Dauerfrei (LED grün)
                {
                    Id = Guid.Parse("e0300000-0006-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0006-0000-5000-000000000000"), // Zutritt frei (LED grün - Daueranzeige)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 300, AutomappingAnzahl = 1, Comment = "EMApassiv Zutritt Dauerfrei signalisieren",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel
                {
                    Id = Guid.Parse("e0300000-0003-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0003-0000-5000-000000000000"), // Tür dauerhaft öffnen
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 50, AutomappingAnzahl = 1, Comment = "EMApassiv Türrelais dauerfrei schalten",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel
                {
                    Id = Guid.Parse("e0300000-0302-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0302-0000-5000-000000000000"), // EMA Status überwachen
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 60, AutomappingAnzahl = 1, Comment = "EMApassiv EMA Status ueberwachen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel
                {
                    Id = Guid.Parse("e0300000-0018-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0018-0000-5000-000000000000"), // EMA scharf einschalten
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 10, AutomappingAnzahl = 1, Comment = "EMApassiv EMA scharf signalisieren ein (Zeitdauer)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Transponder-Schreiben erfolgreich (LED grün)
                {
                    Id = Guid.Parse("e0300000-0205-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0205-0000-5000-000000000000"), // Transponder-Schreiben erfolgreich (LED grün - Seq)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 110, AutomappingAnzahl = 0, Comment = "EMApassiv Transponder-Schreiben erfolgreich signalisieren (Seq)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel
                {
                    Id = Guid.Parse("e0300000-0206-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0206-0000-5000-000000000000"), // Transponder-Schreiben erfolgreich (LED grün - Zeit)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 120, AutomappingAnzahl = 0, Comment = "EMApassiv Transponder-Schreiben erfolgreich signalisieren (Zeit)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Transponder-Schreiben fehlgeschlagen (LED rot - Seq)
                {
                    Id = Guid.Parse("e0300000-0208-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0208-0000-5000-000000000000"), // Transponder-Schreiben fehlgeschlagen (LED rot - Seq)
                    MinAnzahl = 0, MaxAnzahl = 2, Sortierung = 120, AutomappingAnzahl = 2, Comment = "EMApassiv Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Transponder-Schreiben nach Wiederholung fehlgeschlagen (LED rot - Zeitdauer)
                {
                    Id = Guid.Parse("e0300000-0209-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0209-0000-5000-000000000000"), // Transponder-Schreiben nach Wiederholung fehlgeschlagen - (LED rot - Zeitdauer)
                    MinAnzahl = 0, MaxAnzahl = 2, Sortierung = 130, AutomappingAnzahl = 2, Comment = "EMApassiv Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                
                // 4. Tuercontroller mit EMA aktiv, Motorschloss, kabelgebunden (4 Kabel)
                new DBEingangPortaktionDefinitionModel // Eingang 4 Ausweis lesen
                {
                    Id = Guid.Parse("e0400000-0101-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0400000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0101-0000-5000-000000000000"), // Ausweis lesen
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 10, AutomappingAnzahl = 1, Comment = "EMAaktiv Ausweis lesen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 4 (LED rot)
                {
                    Id = Guid.Parse("e0400000-0008-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0400000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0008-0000-5000-000000000000"), // Zutritt verweigert (Seq) 1xHupe, LED rot
                    MinAnzahl = 0, MaxAnzahl = 2, Sortierung = 40, AutomappingAnzahl = 2, Comment = "EMAaktiv Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED'",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 4 EMA Status überwachen
                {
                    Id = Guid.Parse("e0400000-0302-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0400000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0302-0000-5000-000000000000"), // EMA Status überwachen
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 60, AutomappingAnzahl = 1, Comment = "EMAaktiv EMA Status ueberwachen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 4 EMA scharf schalten
                {
                    Id = Guid.Parse("e0400000-0018-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0400000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0018-0000-5000-000000000000"), // EMA scharf einschalten
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 70, AutomappingAnzahl = 1, Comment = "EMAaktiv EMA scharf signalisieren ein (Zeitdauer)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 4 EMA scharf schalten
                {
                    Id = Guid.Parse("e0400000-0009-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0400000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0009-0000-5000-000000000000"), // EMA scharf schalten 
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 71, AutomappingAnzahl = 1, Comment = "EMAaktiv EMA scharf schalten (Zeitdauer)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 4 EMA Meldelinie überwachen
                {
                    Id = Guid.Parse("e0400000-0306-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0400000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0306-0000-5000-000000000000"), // EMA Meldelinie überwachen
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 72, AutomappingAnzahl = 1, Comment = "EMAaktiv EMA Meldelinie überwachen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },

                // 5. Tuercontroller mit Fahrstuhlfunktion
                new DBEingangPortaktionDefinitionModel() // Fahrstuhl-Controller mit Ausweisleser
                {
                    Id = Guid.Parse("e0500000-0101-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0500000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0101-0000-5000-000000000000"), // Ausweis lesen
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 10, AutomappingAnzahl = 1, Comment = "Fahrstuhl Ausweis lesen",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel() // Fahrstuhl-Controller 
                {
                    Id = Guid.Parse("e0500000-0004-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0500000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0004-0000-5000-000000000000"), // Zutritt frei signalisieren (Zeitdauer LED grün)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 20, AutomappingAnzahl = 1, Comment = "Fahrstuhl Zutritt frei signalisieren (Zeitdauer)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Fahrstuhlrelais ein
                {
                    Id = Guid.Parse("e0500000-0031-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0500000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0031-0000-5000-000000000000"), // Fahrstuhlrelais ein
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 30, AutomappingAnzahl = 1, Comment = "Fahrstuhl Fahrstuhlrelais ein (Zeitdauer)",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel() // Fahrstuhl-Controller 
                {
                    Id = Guid.Parse("e0500000-0006-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0500000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0006-0000-5000-000000000000"), // Zutritt frei signalisieren Dauerfrei (LED grün)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 40, AutomappingAnzahl = 1, Comment = "Fahrstuhl Zutritt Dauerfrei signalisieren",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Fahrstuhlrelais dauerfrei
                {
                    Id = Guid.Parse("e0500000-0033-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0500000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0033-0000-5000-000000000000"), // Fahrstuhlrelais dauerfrei
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 50, AutomappingAnzahl = 1, Comment = "Fahrstuhl Fahrstuhlrelais dauerfrei schalten",
                    LastChange = CreateDate,
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                // 6. Tuercontroller als Programmierstation
                new DBEingangPortaktionDefinitionModel // Eingang 6 Ausweis lesen
                {
                    Id = Guid.Parse("e0600000-0101-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0600000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0101-0000-5000-000000000000"), // Ausweis lesen
                    MinAnzahl = 1, MaxAnzahl = 1, Sortierung = 10, AutomappingAnzahl = 1, Comment = "Programmierstation Ausweis lesen",
                    LastChange = new DateTime(2021,2,4),
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Transponder-Schreiben erfolgreich (LED grün)
                {
                    Id = Guid.Parse("e0600000-0205-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0600000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0205-0000-5000-000000000000"), // Transponder-Schreiben erfolgreich (LED grün - Seq)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 20, AutomappingAnzahl = 1, Comment = "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq)",
                    LastChange = new DateTime(2021,2,4),
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel
                {
                    Id = Guid.Parse("e0600000-0206-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0600000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0206-0000-5000-000000000000"), // Transponder-Schreiben erfolgreich (LED grün - Zeit)
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 30, AutomappingAnzahl = 1, Comment = "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Zeitdauer)",
                    LastChange = new DateTime(2021,2,4),
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Transponder-Schreiben fehlgeschlagen (LED rot - Seq)
                {
                    Id = Guid.Parse("e0600000-0208-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0600000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0208-0000-5000-000000000000"), // Transponder-Schreiben fehlgeschlagen (LED rot - Seq)
                    MinAnzahl = 0, MaxAnzahl = 2, Sortierung = 50, AutomappingAnzahl = 2, Comment = "Programmierstation Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED",
                    LastChange = new DateTime(2021,2,4),
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Transponder-Schreiben nach Wiederholung fehlgeschlagen (LED rot - Zeitdauer)
                {
                    Id = Guid.Parse("e0600000-0209-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0600000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0209-0000-5000-000000000000"), // Transponder-Schreiben nach Wiederholung fehlgeschlagen - (LED rot - Zeitdauer)
                    MinAnzahl = 0, MaxAnzahl = 2, Sortierung = 60, AutomappingAnzahl = 2, Comment = "Programmierstation Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED",
                    LastChange = new DateTime(2021,2,4),
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                },
                new DBEingangPortaktionDefinitionModel // Eingang 6 Sabotageport überwachen
                {
                    Id = Guid.Parse("e0600000-0108-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0600000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0108-0000-5000-000000000000"), // Sabotageport überwachen
                    MinAnzahl = 0, MaxAnzahl = 1, Sortierung = 80, AutomappingAnzahl = 1, Comment = "Programmierstation Sabotageport Wandleser überwachen",
                    LastChange = new DateTime(2021,2,4),
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                }, 
                new DBEingangPortaktionDefinitionModel // Eingang 6 Alarm signalisieren (LED rot Seq)
                {
                    Id = Guid.Parse("e0600000-0017-0000-6000-000000000000"),
                    RefIdEingangDefinition = Guid.Parse("e0600000-0000-0000-4000-000000000000"),
                    RefIdPortaktionDefinition = Guid.Parse("ffffffff-0017-0000-5000-000000000000"), // LED rot (Seq)
                    MinAnzahl = 0, MaxAnzahl = 2, Sortierung = 100, AutomappingAnzahl = 2, Comment = "Programmierstation Alarm signalisieren (Seq)",
                    LastChange = new DateTime(2021,2,4),
                    LastModifier = "EingangPortaktionDefinitionSeedData"
                }
            );
        }
    }
}
