/*
 * Seeds the table of module-port-to-action assignments through EF Core's HasData, so the rows
 * become part of the model snapshot and migrations insert, update or delete them as the literals
 * change. EF Core calls Configure while it builds the model for DBModulPortaktionDefinitionModel.
 * Configure passes four groups of rows to one builder, and the groups accumulate, so their keys
 * share a single key space. Each row pairs one port definition Guid with one action definition
 * Guid and carries duration limits, a DauerTyp, a ModulAktionTyp flag, a descriptive comment and
 * fixed audit fields. Nullable reference checks are disabled for the whole file.
 */
#nullable disable
using System;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data;

/// <summary>
/// This entity configuration only adds seed data; it sets no keys, columns or relations. Every row
/// builds its Id the same way: the first group comes from the first group of
/// RefIdModulPortDefinition, the second group comes from the second group of
/// RefIdPortaktionDefinition, and the remaining groups are fixed. For example, port da100012-ffff-…
/// plus action ffffffff-0019-… gives Id da100012-0019-0000-9000-…. The Id is therefore unique only
/// while each port/action pair occurs once. A repeated pair produces a duplicate seed key, and EF
/// Core throws when it builds the model.
/// </summary>
public class ModulPortaktionDefinitionSeedData : IEntityTypeConfiguration<DBModulPortaktionDefinitionModel>
{
    /// <summary>
    /// Wird von EntityFramework aufgerufen, 
    /// wenn die Datenbank migriert wird
    /// :Zuordnung von Aktionen zum Modul 
    /// </summary>
    /// <param name="builder"></param>
    public void Configure(EntityTypeBuilder<DBModulPortaktionDefinitionModel> builder)
    {
        // One constant timestamp is shared by every seeded row. Each new migration compares
        // HasData values against the model snapshot. A runtime value such as DateTime.Now would
        // differ every time, so each migration would emit updates for all rows. Changing this
        // constant has the same effect once: it rewrites LastChange on every row of this table.
        // LastModifier is likewise a fixed string in every row and does not name the caller.
        DateTime datSeedData = new DateTime(year: 2020, month: 02, day: 17);

        // The first group has 30 rows, all with port Guids starting da1. The first ten rows have
        // ModulAktionTyp 0 and the other twenty have 1. The same action Guid is reused on several
        // ports, for example ffffffff-0008 on ports da100002 and da100004. Every row in this file
        // keeps DauerMin ≤ DauerStandard ≤ DauerMax, for example 5 within 1..255 or 3 within 1..6.
        // Rows of type Keine always carry 0/0/0, and some Dauer and Sequenz rows do too.
        // Guid.Parse throws FormatException on a malformed literal, which surfaces while the model
        // is built.
        builder.HasData(
           // IO-Box DSX Port 11            
            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "da100011-0001-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "da100011-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0001-0000-5000-000000000000"),
                DauerStandard = 5,
                DauerMin = 1,
                DauerMax = 255,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box I2C Port 11 Türrelais schalten (Zeit)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"           
            },

            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "da100011-0003-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "da100011-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0003-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box I2C Port 11 Türrelais Dauerfrei schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            // IO-Box DSX Port 21            
            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "da100021-0102-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "da100021-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0102-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box I2C Port 21 Türrückmelder überwachen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "da100021-0302-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "da100021-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0302-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box I2C Port 21 EMA Status ueberwachen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            // IO-Box DSX Port 12
            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "da100012-0010-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "da100012-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0010-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box I2C Port 12 TuerOffenAlarm (Zeit) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "da100012-0013-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "da100012-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0013-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box I2C Port 12 SabotageAlarm (Zeit) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "da100012-0016-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "da100012-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0016-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box I2C Port 12 Alarm (Zeit) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "da100012-0019-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "da100012-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0019-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box I2C Port 12 Port schalten (Zeit)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "da100012-0020-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "da100012-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0020-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 0,
                Comment = "I/O-Box I2C Port 12 Port schalten (Seq)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            // IO-Box DSX Port 22
            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "da100022-0106-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "da100022-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0106-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box I2C Port 22 Taster überwachen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            // VoxioLeser DLSR Port 1
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100001-0004-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100001-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0004-0000-5000-000000000000"),
                DauerStandard = 5,
                DauerMin = 1,
                DauerMax = 255,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 1 Zuttritt frei (LED grün)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100002-0008-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0008-0000-5000-000000000000"),
                DauerStandard = 3,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 2 Zuttritt verweigert (LED rot)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100002-0018-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0018-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 2 (LED rot) EMA scharf signalisieren ein (Zeitdauer)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100004-0005-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0005-0000-5000-000000000000"),
                DauerStandard = 1,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 4 Zuttritt frei (Hupe)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100004-0008-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0008-0000-5000-000000000000"),
                DauerStandard = 3,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 4 Zuttritt verweigert (Hupe)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100001-0006-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100001-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0006-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 1 Zuttritt Dauerfrei (LED grün)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100000-0101-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100000-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0101-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 0 Ausweis lesen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100025-0108-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100025-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0108-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 25 Sabotagekontakt Leser überwachen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },


            // VoxioLeser DLSR Port 2
            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "da100002-0014-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "da100002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0014-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 2 (LED rot) SabotageAlarm (Seq) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",
            },

            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "da100004-0014-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "da100004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0014-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 4 (Hupe) SabotageAlarm (Seq) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100002-0011-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0011-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 2 (LED rot) TuerOffenAlarm (Seq) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",                
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100004-0011-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0011-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 4 (Hupe) TuerOffenAlarm (Seq) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100002-0017-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0017-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 2 (LED rot) Alarm (Seq) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100004-0017-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0017-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 4 (Hupe) Alarm (Seq) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",
            },

            // 500 er Serie
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100001-0206-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100001-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0206-0000-5000-000000000000"),
                DauerStandard = 3,
                DauerMin = 1,
                DauerMax = 255,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Transponder-Schreiben erfolgreich signalisieren (Zeitdauer) (LED grün)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100004-0205-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0205-0000-5000-000000000000"),
                DauerStandard = 1,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Transponder-Schreiben erfolgreich signalisieren (Hupe)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100002-0208-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0208-0000-5000-000000000000"),
                DauerStandard = 1,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100004-0208-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0208-0000-5000-000000000000"),
                DauerStandard = 1,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100002-0209-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0209-0000-5000-000000000000"),
                DauerStandard = 3,
                DauerMin = 1,
                DauerMax = 60,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da100004-0209-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da100004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0209-0000-5000-000000000000"),
                DauerStandard = 3,
                DauerMin = 1,
                DauerMax = 60,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Hupe)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            }
       );

        // The second group has 31 rows with port Guids starting d02, all with ModulAktionTyp 0. It
        // repeats the actions of the first group's ModulAktionTyp 0 rows for ports 11, 12, 21 and
        // 22, and applies the same actions to ports 13, 14, 23 and 24. It also adds actions not
        // found in the first group's ModulAktionTyp 0 rows: 0109 on port 25, 0306 on 24 and 0009
        // on 13. Action 0302 goes on ports 21 and 23. Each of ports 11 to 14 gets one 0031 row
        // (Dauer, 5 within 1..255) and one 0033 row (Keine, 0/0/0). Ports carrying several actions
        // keep distinct Ids because the second Id group differs.
        builder.HasData(

            // IO-Box im Port 11            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200011-0001-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200011-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0001-0000-5000-000000000000"),
                DauerStandard = 5,
                DauerMin = 1,
                DauerMax = 255,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 11 Türrelais schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"           
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200011-0003-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200011-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0003-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 11 Türrelais Dauerfrei schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            // IO-Box im Port 21            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200021-0102-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200021-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0102-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 21 Türrückmelder überwachen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            // IO-Box im Port 12
            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "d0200012-0010-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "d0200012-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0010-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 12 TuerOffenAlarm (Zeit) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "d0200012-0013-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "d0200012-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0013-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 12 SabotageAlarm  (Zeit) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "d0200012-0016-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "d0200012-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0016-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 12 Alarm (Zeit) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "d0200012-0019-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "d0200012-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0019-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 12 Port schalten (Zeit)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "d0200012-0020-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "d0200012-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0020-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 12 Port schalten (Seq)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            // IO-Box im Port 22
            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "d0200022-0106-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "d0200022-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0106-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 22 Taster überwachen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },
            
            // IO-Box im Port 13            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200013-0001-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200013-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0001-0000-5000-000000000000"),
                DauerStandard = 5,
                DauerMin = 1,
                DauerMax = 255,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 13 Türrelais schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200013-0003-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200013-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0003-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 13 Türrelais Dauerfrei schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            // IO-Box im Port 23            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200023-0102-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200023-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0102-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 23 Türrückmelder überwachen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            // IO-Box im Port 14
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200014-0010-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200014-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0010-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 14 TuerOffenAlarm (Zeit) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200014-0013-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200014-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0013-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 14 SabotageAlarm (Zeit) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200014-0016-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200014-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0016-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 14 Alarm (Zeit) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200014-0019-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200014-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0019-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 14 Port schalten (Zeit)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200014-0020-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200014-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0020-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 14 Port schalten (Seq)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            // IO-Box im Port 24
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200024-0106-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200024-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0106-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 24 Taster überwachen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },
            
            // IO-Box im Port 25
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200025-0109-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200025-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0109-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 25 Sabotagekontakt überwachen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            // DSX-Box EMA im Port 21            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200021-0302-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200021-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0302-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 21 EMA Status ueberwachen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            // DSX-Box EMA im Port 23            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200023-0302-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200023-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0302-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 23 EMA Status ueberwachen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            // DSX-Box EMA im Port 24            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200024-0306-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200024-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0306-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 24 EMA Meldelinie ueberwachen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            // DSX-Box EMA im Port 13
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200013-0009-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200013-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0009-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 13 EMA scharf schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },


            // DSX-Box Fahrstuhl 
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200011-0031-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200011-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0031-0000-5000-000000000000"),
                DauerStandard = 5,
                DauerMin = 1,
                DauerMax = 255,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 11 Fahrstuhlrelais schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            // DSX-Box Fahrstuhl
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200012-0031-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200012-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0031-0000-5000-000000000000"),
                DauerStandard = 5,
                DauerMin = 1,
                DauerMax = 255,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 12 Fahrstuhlrelais schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            // DSX-Box Fahrstuhl
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200013-0031-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200013-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0031-0000-5000-000000000000"),
                DauerStandard = 5,
                DauerMin = 1,
                DauerMax = 255,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 13 Fahrstuhlrelais schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            // DSX-Box Fahrstuhl
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200014-0031-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200014-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0031-0000-5000-000000000000"),
                DauerStandard = 5,
                DauerMin = 1,
                DauerMax = 255,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 14 Fahrstuhlrelais schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            // DSX-Box Fahrstuhl            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200011-0033-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200011-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0033-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 11 Fahrstuhlrelais Dauerfrei schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            // DSX-Box Fahrstuhl
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200012-0033-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200012-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0033-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 12 Fahrstuhlrelais Dauerfrei schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            // DSX-Box Fahrstuhl
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200013-0033-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200013-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0033-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 13 Fahrstuhlrelais Dauerfrei schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            // DSX-Box Fahrstuhl
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("d0200014-0033-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("d0200014-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0033-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 0,
                Comment = "I/O-Box RS485 Port 14 Fahrstuhlrelais Dauerfrei schalten",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            }
        );

        // The third group has 20 rows with port Guids starting da0, all with ModulAktionTyp 1. It
        // holds the same twenty reader assignments as the ModulAktionTyp 1 rows of the first
        // group, with the same action Guids and duration values. Only the port prefix differs, da0
        // instead of da1, which keeps the Ids distinct between the two groups. Editing a duration
        // under one prefix leaves the other unchanged. The fourth HasData call below seeds five
        // rows with prefix de1. Among them is the file's only Verzoegerung row, with 8 within
        // 0..50, the only row that combines DauerMin 0 with a nonzero DauerStandard.
        builder.HasData(
            // VoxioLeser Port 1
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000001-0004-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000001-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0004-0000-5000-000000000000"),
                DauerStandard = 5,
                DauerMin = 1,
                DauerMax = 255,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 1 Zuttritt frei (LED grün)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000002-0008-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0008-0000-5000-000000000000"),
                DauerStandard = 3,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 2 Zuttritt verweigert (LED rot)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000004-0005-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0005-0000-5000-000000000000"),
                DauerStandard = 1,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 4 Zuttritt frei (Hupe)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000004-0008-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0008-0000-5000-000000000000"),
                DauerStandard = 3,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 4 Zuttritt verweigert (Hupe)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000000-0101-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000000-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0101-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 0 Ausweis lesen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000025-0108-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000025-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0108-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 25 Sabotagekontakt Leser überwachen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000001-0006-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000001-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0006-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 1 Zuttritt Dauerfrei (LED grün)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            // VoxioLeser Port 2
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000002-0014-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0014-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 2 (LED rot) SabotageAlarm (Seq) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000004-0014-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0014-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 4 (Hupe) SabotageAlarm (Seq) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000002-0011-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0011-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 2 (LED rot) TuerOffenAlarm (Seq) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",                
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000004-0011-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0011-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 4 (Hupe) TuerOffenAlarm (Seq) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000002-0017-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0017-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 2 (LED rot) Alarm (Seq) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000004-0017-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0017-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 4 (Hupe) Alarm (Seq) signalisieren",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000002-0018-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0018-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 1,
                Comment = "VoxioLeser Port 2 (LED rot) EMA scharf signalisieren ein(Zeitdauer)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData",
            },
            

            // 500 er Serie
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000001-0206-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000001-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0206-0000-5000-000000000000"),
                DauerStandard = 3,
                DauerMin = 1,
                DauerMax = 255,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 1,
                Comment = "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer) (LED grün)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000004-0205-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0205-0000-5000-000000000000"),
                DauerStandard = 1,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "Transponder-Schreiben erfolgreich signalisieren (Hupe)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000002-0208-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0208-0000-5000-000000000000"),
                DauerStandard = 1,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000004-0208-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0208-0000-5000-000000000000"),
                DauerStandard = 1,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            },

            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000002-0209-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0209-0000-5000-000000000000"),
                DauerStandard = 3,
                DauerMin = 1,
                DauerMax = 60,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 1,
                Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },
            
            new DBModulPortaktionDefinitionModel(){
                Id = Guid.Parse("da000004-0209-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse("da000004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse("ffffffff-0209-0000-5000-000000000000"),
                DauerStandard = 3,
                DauerMin = 1,
                DauerMax = 60,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 1,
                Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Hupe)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"                
            }
        );

        //  Schließzylinder
        builder.HasData(
            // Schließzylinder Port 11
            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "de100011-0001-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "de100011-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0001-0000-5000-000000000000"),
                DauerStandard = 5,
                DauerMin = 1,
                DauerMax = 255,
                DauerTyp = EnumDauerTyp.Dauer,
                ModulAktionTyp = 0,
                Comment = "Schließzylinder Port 11 Türrelais kuppeln",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            // Schließzylinder Port 2 (DLZY) Zutritt verweigert (LED rot)
            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "de100002-0008-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "de100002-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0008-0000-5000-000000000000"),
                DauerStandard = 3,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "Schließzylinder Port 2 Zuttritt verweigert (LED rot)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            // Schließzylinder Port 4 (DLZY) Zutritt verweigert (Hupe)
            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "de100004-0008-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "de100004-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0008-0000-5000-000000000000"),
                DauerStandard = 3,
                DauerMin = 1,
                DauerMax = 6,
                DauerTyp = EnumDauerTyp.Sequenz,
                ModulAktionTyp = 1,
                Comment = "Schließzylinder Port 4 Zuttritt verweigert (Hupe)",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            // Schließzylinder Port 0 (DLZY)
            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "de100000-0101-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "de100000-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0101-0000-5000-000000000000"),
                DauerStandard = 0,
                DauerMin = 0,
                DauerMax = 0,
                DauerTyp = EnumDauerTyp.Keine,
                ModulAktionTyp = 1,
                Comment = "Schließzylinder Port 0 Ausweis lesen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            },

            new DBModulPortaktionDefinitionModel
            {
                Id = Guid.Parse(input: "de100099-0041-0000-9000-000000000000"),
                RefIdModulPortDefinition = Guid.Parse(input: "de100099-ffff-0000-3000-000000000000"),
                RefIdPortaktionDefinition = Guid.Parse(input: "ffffffff-0041-0000-5000-000000000000"),
                DauerStandard = 8,
                DauerMin = 0,
                DauerMax = 50,
                DauerTyp = EnumDauerTyp.Verzoegerung,
                ModulAktionTyp = 1,
                Comment = "Schließzylinder Funkverbindung schließen",
                LastChange = datSeedData,
                LastModifier = "ModulPortaktionDefinitionSeedData"
            }
       );
    }
}
