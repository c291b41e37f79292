using System;

using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data
{
    /// <summary>
    /// Seeds the fixed links between port action set definitions and input port action definitions.
    /// Entity Framework Core compares these rows with the model snapshot when a migration is added,
    /// so any edit to a value here produces a migration that updates the stored seed rows. Every
    /// row needs an explicit Id, because seed data cannot rely on database-generated keys. The Ids
    /// follow a fixed layout: the first group names the data block (e01 to e06), the second names
    /// the port action, the third names the set, and the fourth is 8000 for a link row. The
    /// referenced set Ids use ffff as the second group and 7000 as the fourth. The referenced
    /// action Ids use 0000 as the third group and 6000 as the fourth.
    /// </summary>
    public class PortaktionsetPortaktionDefinitionSeedData : IEntityTypeConfiguration<DBPortaktionsetDefinitionEingangPortaktionDefinitionModel>
    {
        /// <summary>
        /// Each HasData call below adds its rows to the same entity type, and the rows from all the
        /// calls are seeded together. An Id must therefore be unique across every block, not just
        /// within its own call. A repeated Id makes the model invalid when it is built. The link Id
        /// keeps both the action number and the set number. That lets one action sit in two sets
        /// without an Id clash. For example, e0300000-0016-0003 and e0300000-0016-0004 both point
        /// at action e0300000-0016-0000-6000.
        /// </summary>
        public void Configure(EntityTypeBuilder<DBPortaktionsetDefinitionEingangPortaktionDefinitionModel> builder)
        {
            // 00 - Testsystem, lorveNia-P, DESFache aus Testsystem
            DateTime starttime = new(2020, 2, 17);
            // A fixed date is used instead of the current time so the seed values stay the same
            // from build to build. A changing timestamp would make every new migration rewrite all
            // these rows. Example of the Id layout: Id e0100000-0004-0001-8000-... links set
            // e0100000-ffff-0001-7000-... to action e0100000-0004-0000-6000-.... When a row is
            // added, the same pattern has to be kept, with the block prefix, action number and set
            // number copied into all three Guids.
            builder.HasData(

                //
                // Portaktionset - Zutritt frei
                //

                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben Tuerrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0100000-0001-0001-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0100000-ffff-0001-7000-000000000000"),    // Portaktionsetvorlage - P: Zutritt frei
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0100000-0001-0000-6000-000000000000"),      // Portaktion - Türrelais schalten
                    Comment = "Zutritt freigeben Türrelais schalten",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben Türrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0100000-0004-0001-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0100000-ffff-0001-7000-000000000000"),    // Portaktionsetvorlage - P: Zutritt frei
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0100000-0004-0000-6000-000000000000"),      // Portaktion - Zutritt frei signalisieren (Zeit)
                    Comment = "Zutritt freigeben Zutritt frei signalisieren (Zeit)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben Türrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0100000-0005-0001-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0100000-ffff-0001-7000-000000000000"),    // Portaktionsetvorlage - P: Zutritt frei
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0100000-0005-0000-6000-000000000000"),      // Portaktion - Zutritt frei signalisieren (Seq)
                    Comment = "Zutritt freigeben Zutritt frei signalisieren (Seq)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben Türrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0100000-0008-0002-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0100000-ffff-0002-7000-000000000000"),    // Portaktionsetvorlage - P: Zutritt verweigern
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0100000-0008-0000-6000-000000000000"),      // Portaktion - Zutritt verweigert signalisieren (Seq) 2x
                    Comment = "Zutritt verweigert signalisieren (Seq) 2x",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben Türrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0100000-0016-0003-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0100000-ffff-0003-7000-000000000000"),    // Portaktionsetvorlage - P: Alarm
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0100000-0016-0000-6000-000000000000"),      // Portaktion - Alarm (Zeit) signalisieren
                    Comment = "Alarm (Zeit) signalisieren",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben Türrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0100000-0017-0003-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0100000-ffff-0003-7000-000000000000"),    // Portaktionsetvorlage - P: Alarm
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0100000-0017-0000-6000-000000000000"),      // Portaktion - Alarm (Seq) signalisieren
                    Comment = "Alarm (Seq) signalisieren",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Tuerrelais schalten
                    // Zutritt freigeben ZF frei signalisieren (Zeit)

                    Id = Guid.Parse("e0100000-0006-0006-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0100000-ffff-0006-7000-000000000000"),    // Portaktionsetvorlage - P: Dauerfrei
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0100000-0006-0000-6000-000000000000"),      // Portaktion - Dauerfrei Zutritt frei signalisieren (Zeit)
                    Comment = "Dauerfrei Zutritt frei signalisieren (Zeit)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Relaisschalten Zeit

                    Id = Guid.Parse("e0100000-0003-0006-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0100000-ffff-0006-7000-000000000000"),    // Portaktionsetvorlage - P: Dauerfrei
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0100000-0003-0000-6000-000000000000"),      // Portaktion - Dauerfrei Relais ein (Zeit)
                    Comment = "Dauerfrei Relais ein (Zeit)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Transponder-Schreiben erfolgreich signalisieren (Seq.) 2x
                    // Transponder-Schreiben fehlgeschlagen signalisieren (Seq.) 2x
                    // Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren

                    Id = Guid.Parse("e0100000-0205-0008-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0100000-ffff-0008-7000-000000000000"),    // Portaktionsetvorlage - P: Transp.-Schr.-Erfolgreich
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0100000-0205-0000-6000-000000000000"),      // Portaktion - Transponder-Schreiben erfolgreich signalisieren (Seq.)
                    Comment = "Transponder-Schreiben erfolgreich signalisieren (Seq)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Transponder-Schreiben erfolgreich signalisieren (Seq.) 2x
                    // Transponder-Schreiben fehlgeschlagen signalisieren (Seq.) 2x
                    // Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren

                    Id = Guid.Parse("e0100000-0206-0008-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0100000-ffff-0008-7000-000000000000"),    // Portaktionsetvorlage - P: Transp.-Schr.-Erfolgreich
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0100000-0206-0000-6000-000000000000"),      // Portaktion - Transponder-Schreiben erfolgreich signalisieren (Seq.) Leuchtdauer
                    Comment = "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Transponder-Schreiben erfolgreich signalisieren (Seq.) 2x
                    // Transponder-Schreiben fehlgeschlagen signalisieren (Seq.) 2x
                    // Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren

                    Id = Guid.Parse("e0100000-0208-0009-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0100000-ffff-0009-7000-000000000000"),    // Portaktionsetvorlage - P: Transp.-Schr.-Fehlgeschlagen
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0100000-0208-0000-6000-000000000000"),      // Portaktion - Transponder-Schreiben fehlgeschlagen signalisieren (Seq.)
                    Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 2x",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Transponder-Schreiben erfolgreich signalisieren (Seq.) 2x
                    // Transponder-Schreiben fehlgeschlagen signalisieren (Seq.) 2x
                    // Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren

                    Id = Guid.Parse("e0100000-0209-0010-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0100000-ffff-0010-7000-000000000000"),    // Portaktionsetvorlage - P: Transp.-Schr.-Nach-Wiederholung-Fehlgeschlagen
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0100000-0209-0000-6000-000000000000"),      // Portaktion - Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Leuchtdauer)
                    Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                }
            );

            // 01 - Prüfung Portaktionssets
            builder.HasData(
                //
                // Portaktionset - Zutritt freigeben
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben Tuerrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0200000-0001-0001-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0200000-ffff-0001-7000-000000000000"),    // Portaktionsetvorlage - P: Zutritt freigeben
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0200000-0001-0000-6000-000000000000"),      // Portaktion - Zutritt freigeben Türrelais schalten beim Lesen einer neuen Buchung
                    Comment = "Zutritt freigeben Türrelais schalten",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                //
                // Portaktionset - Zutritt verweigern
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x

                    Id = Guid.Parse("e0200000-0008-0002-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0200000-ffff-0002-7000-000000000000"),    // Portaktionsetvorlage - P: Zutritt verweigern
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0200000-0008-0000-6000-000000000000"),      // Portaktion - Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    Comment = "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                //
                // Portaktionset - Funk
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Funkweg nicht frei signalisieren

                    Id = Guid.Parse("e0200000-0041-0002-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0200000-ffff-0002-7000-000000000000"),    // Portaktionsetvorlage - P: Funk FerenFunk schließen
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0200000-0041-0000-6000-000000000000"),      // Portaktion - Funkverbindung schließen
                    Comment = "Funkverbindung schließen",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                }
            );

            // 05 - lorveNia-O
            builder.HasData(

                //
                // Portaktionset - Zutritt freigeben
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben Tuerrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0300000-0001-0001-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0001-7000-000000000000"),    // Portaktionsetvorlage - O: Zutritt freigeben
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0001-0000-6000-000000000000"),      // Portaktion - Türrelais schalten
                    Comment = "Zutritt freigeben Türrelais schalten",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben Türrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0300000-0004-0001-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0001-7000-000000000000"),    // Portaktionsetvorlage - O: Zutritt freigeben
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0004-0000-6000-000000000000"),      // Portaktion - Zutritt frei signalisieren (Zeit)
                    Comment = "Zutritt freigeben Zutritt frei signalisieren (Zeit)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben Türrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0300000-0005-0001-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0001-7000-000000000000"),    // Portaktionsetvorlage - O: Zutritt freigeben
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0005-0000-6000-000000000000"),      // Portaktion - Zutritt frei signalisieren (Seq) leuchtet, signalisiert, erloescht
                    Comment = "Zutritt freigeben Zutritt frei signalisieren (Seq)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                //
                // Portaktionset - Zutritt verweigern
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Türrelais schalten
                    // Zutritt verweigert signalisieren (Seq) 2x

                    Id = Guid.Parse("e0300000-0008-0002-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0002-7000-000000000000"),    // Portaktionsetvorlage - O: Zutritt verweigern
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0008-0000-6000-000000000000"),      // Portaktion - Zutritt verweigert signalisieren (Seq) 2x
                    Comment = "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                //
                // Portaktionset - Alarm
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben Türrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0300000-0016-0003-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0003-7000-000000000000"),    // Portaktionsetvorlage - O: Alarm
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0016-0000-6000-000000000000"),      // Portaktion - Alarm (Zeit) signalisieren
                    Comment = "Alarm (Zeit) signalisieren",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben Türrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0300000-0017-0003-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0003-7000-000000000000"),    // Portaktionsetvorlage - O: Alarm
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0017-0000-6000-000000000000"),      // Portaktion - Alarm (Seq) signalisieren
                    Comment = "Alarm (Seq) signalisieren",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // EMA-Ausgaenge (Relais 1+2) ein (Zeit)

                    Id = Guid.Parse("e0300000-0016-0004-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0004-7000-000000000000"),    // Portaktionsetvorlage - O: EMA-Reaktion
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0016-0000-6000-000000000000"),      // Portaktion - Alarm signalisieren ein nur Relaise (Zeit)
                    Comment = "Alarm signalisieren ein nur Relaise (Zeit)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                //
                // Portaktion - Relaisschalten
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Tuerrelais schalten
                    // Zutritt freigeben ZF frei signalisieren (Zeit)

                    Id = Guid.Parse("e0300000-0006-0006-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0006-7000-000000000000"),    // Portaktionsetvorlage - O: Dauerfrei
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0006-0000-6000-000000000000"),      // Portaktion - Dauerfrei Zutritt frei signalisieren (Zeit)
                    Comment = "Dauerfrei Zutritt frei signalisieren (Zeit)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Relaisschalten Zeit
                    // Relais ein 1/TS

                    Id = Guid.Parse("e0300000-0003-0006-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0006-7000-000000000000"),    // Portaktionsetvorlage - O: Dauerfrei
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0003-0000-6000-000000000000"),      // Portaktion - Dauerfrei Relais ein (Zeit)
                    Comment = "Dauerfrei Relais ein (Zeit)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                //
                // Portaktion - EMA scharf schalten
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // EMA-Ausgaenge (Relais 1+2) aus (Zeit)

                    Id = Guid.Parse("e0300000-0018-0007-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0007-7000-000000000000"),    // Portaktionsetvorlage - O: EMA scharf schalten
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0018-0000-6000-000000000000"),      // Portaktion - EMA scharf ausschalten
                    Comment = "EMA scharf signalisieren ein (Zeit)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                //
                // Portaktionset - Transponder-Schreiben
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Transponder-Schreiben erfolgreich signalisieren (Seq.)

                    Id = Guid.Parse("e0300000-0205-0008-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0008-7000-000000000000"),
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0205-0000-6000-000000000000"),
                    Comment = "Transponder-Schreiben erfolgreich signalisieren (Seq)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Transponder-Schreiben erfolgreich signalisieren (Zeitdauer)

                    Id = Guid.Parse("e0300000-0206-0008-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0008-7000-000000000000"),
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0206-0000-6000-000000000000"),
                    Comment = "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)

                    Id = Guid.Parse("e0300000-0209-0010-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0010-7000-000000000000"),
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0209-0000-6000-000000000000"),
                    Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Transponder-Schreiben fehlgeschlagen signalisieren (Seq.) 2x

                    Id = Guid.Parse("e0300000-0208-0009-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0300000-ffff-0009-7000-000000000000"),
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0300000-0208-0000-6000-000000000000"),
                    Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 2x",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                }
            );

            // 04
            builder.HasData(

                //
                // Portaktionset - Zutritt verweigern
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt verweigert signalisieren (Seq) 2x

                    Id = Guid.Parse("e0400000-0008-0002-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0400000-ffff-0002-7000-000000000000"),
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0400000-0008-0000-6000-000000000000"),
                    Comment = "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                //
                // Portaktion - EMA unscharf schalten
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    Id = Guid.Parse("e0400000-0009-0005-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0400000-ffff-0005-7000-000000000000"),
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0400000-0009-0000-6000-000000000000"),
                    Comment = "EMA scharf schalten (Zeitdauer)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                //
                // Portaktion - EMA scharf schalten
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    Id = Guid.Parse("e0400000-0018-0007-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0400000-ffff-0007-7000-000000000000"),
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0400000-0018-0000-6000-000000000000"),
                    Comment = "EMA scharf signalisieren ein (Zeit)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                }
            );

            // 05
            builder.HasData(

                //
                // Portaktionset - Freigabe Fahrstuhl
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Fahrstuhlrelais ein (Zeitdauer)

                    Id = Guid.Parse("e0500000-0031-0001-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0500000-ffff-0001-7000-000000000000"),    // Portaktionsetvorlage - O: Freigabe Fahrstuhl 2s
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0500000-0031-0000-6000-000000000000"),      // Portaktion - Fahrstuhlrelais ein (Zeitdauer)
                    Comment = "Fahrstuhlrelais ein (Zeitdauer)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben ZF frei signalisieren (Zeit)

                    Id = Guid.Parse("e0500000-0004-0001-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0500000-ffff-0001-7000-000000000000"),    // Portaktionsetvorlage - O: Freigabe Fahrstuhl 2s
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0500000-0004-0000-6000-000000000000"),      // Portaktion - Zutritt frei signalisieren (Zeit)
                    Comment = "Zutritt frei signalisieren (Zeit)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Dauerfrei Zutritt frei signalisieren (Zeit)

                    Id = Guid.Parse("e0500000-0006-0006-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0500000-ffff-0006-7000-000000000000"),    // Portaktionsetvorlage - O:Freigabe Fahrstuhl dauerfrei
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0500000-0006-0000-6000-000000000000"),      // Portaktion - Dauerfrei Zutritt frei signalisieren (Zeit)
                    Comment = "Dauerfrei Zutritt frei signalisieren (Zeit)",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Dauerfrei Fahrstuhl Relais (Zeit)

                    Id = Guid.Parse("e0500000-0033-0006-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0500000-ffff-0006-7000-000000000000"),    // Portaktionsetvorlage - O:Freigabe Fahrstuhl dauerfrei
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0500000-0033-0000-6000-000000000000"),      // Portaktion - Fahrstuhlrelais dauerfrei ein
                    Comment = "Fahrstuhlrelais dauerfrei ein",
                    LastChange = starttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                }
            );

            // 06 - Aufstellung
            DateTime laststarttime = new DateTime(2021, 2, 4);
            // This block carries its own date, laststarttime, instead of starttime. Changing
            // either date, or renaming this class, changes LastChange or LastModifier on the
            // affected rows, because LastModifier comes from nameof. The next migration then
            // rewrites those rows. The Ids here use the e06 prefix, so they stay distinct from the
            // e01 rows that link the same action and set numbers.
            builder.HasData(

                //
                // Portaktionset - Transp.-Schr.-Erfolgreich
                //

                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben TÜrrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0600000-0205-0008-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0600000-ffff-0008-7000-000000000000"),    // Portaktionsetvorlage - P: Transp.-Schr.-Erfolgreich
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0600000-0205-0000-6000-000000000000"),      // Portaktion - Transponder-Schreiben erfolgreich signalisieren (Seq.)
                    Comment = "Transponder-Schreiben erfolgreich signalisieren (Seq)",
                    LastChange = laststarttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                //
                // Portaktionset - Transp.-Schr.-Erfolgreich-Lang
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben TÜrrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0600000-0206-0008-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0600000-ffff-0008-7000-000000000000"),    // Portaktionsetvorlage - P: Transp.-Schr.-Erfolgreich
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0600000-0206-0000-6000-000000000000"),      // Portaktion - Transponder-Schreiben erfolgreich signalisieren (Seq.) Leuchtdauer
                    Comment = "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer)",
                    LastChange = laststarttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                //
                // Portaktionset - Transponder-Schreiben fehlgeschlagen signalisieren
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben TÜrrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0600000-0208-0009-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0600000-ffff-0009-7000-000000000000"),    // Portaktionsetvorlage - P: Transp.-Schr.-Fehlgeschlagen
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0600000-0208-0000-6000-000000000000"),      // Portaktion - Transponder-Schreiben fehlgeschlagen signalisieren (Seq.)
                    Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 2x",
                    LastChange = laststarttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                //
                // Portaktionset - Transp.-Schr.-Fehlgeschlagen-Wiederholt
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben TÜrrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0600000-0209-0010-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0600000-ffff-0010-7000-000000000000"),    // Portaktionsetvorlage - P: Transp.-Schr.-Nach-Wiederholung-Fehlgeschlagen
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0600000-0209-0000-6000-000000000000"),      // Portaktion - Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Leuchtdauer)
                    Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
                    LastChange = laststarttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                },

                //
                // Portaktionset - Alarm
                //
                new DBPortaktionsetDefinitionEingangPortaktionDefinitionModel()
                {
                    // Zutritt freigeben TÜrrelais schalten
                    // Zutritt freigeben Zutritt frei signalisieren (Zeit)
                    // Zutritt freigeben Zutritt frei signalisieren (Seq)
                    // Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x
                    // Alarm (Zeit) signalisieren
                    // Alarm (Seq) signalisieren

                    Id = Guid.Parse("e0600000-0017-0003-8000-000000000000"),
                    RefIdPortaktionsetDefinition = Guid.Parse("e0600000-ffff-0003-7000-000000000000"),    // Portaktionsetvorlage - P: Alarm
                    RefIdEingangPortaktionDefinition = Guid.Parse("e0600000-0017-0000-6000-000000000000"),      // Portaktion - Alarm (Seq) signalisieren
                    Comment = "Alarm (Seq) signalisieren",
                    LastChange = laststarttime,
                    LastModifier = nameof(PortaktionsetPortaktionDefinitionSeedData)
                }
            );
        }
    }
}
