/*
 * Registers with Entity Framework Core's seeding API the fixed catalogue of port action
 * definitions, which migrations insert into the table mapped to DBPortaktionDefinitionModel. EF
 * Core calls Configure while it builds the model; application code does not. Configure passes 34
 * literal rows to one HasData call. Each row pairs an EnumPortAktionTyp value in Nr with a German
 * display Name, and all rows share one fixed LastChange and the class name as LastModifier. Seed
 * rows are compared by key between migration snapshots, so every value here must stay constant
 * unless a data change is intended.
 */
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data
{
    using Interface = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

    /// <summary>
    /// Portaktion anlegen (die tatsächlich möglichen Portaktionen)
    /// </summary>
    public class PortaktionDefinitionSeedData : IEntityTypeConfiguration<DBPortaktionDefinitionModel>
    {
        /// <summary>
        /// HasData needs every key given explicitly, because EF Core generates no keys for seed
        /// rows, so each Id is a Guid literal. The Ids differ only in their second group, and each
        /// must be unique: a repeated Id makes EF Core reject the model when it is built. Editing
        /// Nr or Name under an existing Id makes the next migration update that row. Removing an
        /// entry makes it delete the row. Changing an Id makes it delete the old row and insert a
        /// new one, so any data still holding the old Id no longer matches. The order of entries
        /// has no effect; 0206 is listed before 0205, for example.
        /// </summary>
        public void Configure(EntityTypeBuilder<DBPortaktionDefinitionModel> builder)
        {
            // A fixed value rather than the current time, because seed values are written into the
            // migration snapshot. A value that differed on each build would make every new
            // migration update all 34 rows. One local is reused so that every entry carries the
            // same timestamp. The constructor is called without a kind argument, so Kind is
            // Unspecified.
            DateTime createdAt = new DateTime(2020, 02, 17);

            // Portaktionen

            builder.HasData(
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0000-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.PortAusschalten,
                        Name = "Port aus",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0001-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.TuerRelaisZeitdauerEinschalten,
                        Name = "Tuerrelais Zeitdauer ein",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0002-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.TuerRelaisSequenzEinschalten,
                        Name = "Tuerrelais Sequenz ein",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0003-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.TuerRelaisDauerfreiEinschalten,
                        Name = "Tuerrelais Dauerfrei ein",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0004-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.ZutrittFreiSignalZeitdauerEinschalten,
                        Name = "Zutritt frei signalisieren ein (Zeitdauer)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0005-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.ZutrittFreiSignalSequenzEinschalten,
                        Name = "Zutritt frei signalisieren ein (Sequenz)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0006-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.ZutrittDauerfreiSignalEinschalten,
                        Name = "Zutritt Dauerfrei signalisieren ein",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0007-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.ZutrittVerweigertSignalZeitdauerEinschalten,
                        Name = "Zutritt verweigert signalisieren ein (Zeitdauer)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0008-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.ZutrittVerweigertSignalSequenzEinschalten,
                        Name = "Zutritt verweigert signalisieren ein (Sequenz)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0009-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.EmaRelaisScharfEinschalten,
                        Name = "EMA scharf schalten",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0010-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.TuerOffenAlarmZeitdauerEinschalten,
                        Name = "Tuer geoeffnet Alarm signalisieren ein (Zeitdauer)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0011-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.TuerOffenAlarmSequenzEinschalten,
                        Name = "Tuer geoeffnet Alarm signalisieren ein (Sequenz)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0013-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.SabotageAlarmZeitdauerEinschalten,
                        Name = "Sabotagealarm signalisieren ein (Zeitdauer)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0014-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.SabotageAlarmSequenzEinschalten,
                        Name = "Sabotagealarm signalisieren ein (Sequenz)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0016-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.AlarmZeitdauerEinschalten,
                        Name = "Alarm signalisieren ein (Zeitdauer)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0017-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.AlarmSequenzEinschalten,
                        Name = "Alarm signalisieren ein (Sequenz)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0018-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.EmaScharfSingnalisierenEinschalten,
                        Name = "EMA scharf signalisieren ein (Zeitdauer)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0019-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.PortZeitdauerEinschalten,
                        Name = "Port einschalten (Zeitdauer)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0020-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.PortSequenzEinschalten,
                        Name = "Port einschalten (Sequenz)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0031-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.FahrstuhlRelaisZeitdauerEinschalten,
                        Name = "Fahrstuhlrelais ein (Zeitdauer)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0033-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.FahrstuhlRelaisDauerfreiEinschalten,
                        Name = "Fahrstuhlrelais Dauerfrei ein",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0041-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.CloseRadioConnection,
                        Name = "Verbindung schliessen",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0101-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.LesenAusweis,
                        Name = "Ausweis lesen",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0102-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.UeberwacheTuerOeffnungUnberechtigt,
                        Name = "Türrückmelder überwachen",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0106-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.UeberwacheTaster,
                        Name = "Türtaster",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0108-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.UeberwacheSabotage,
                        Name = "Sabotage überwachen",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0109-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.UeberwacheSabotage2,
                        Name = "Sabotage2 überwachen",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0110-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.UeberwachePort,
                        Name = "Port auf geschlossen ueberwachen",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0302-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.UeberwacheEmaStatus,
                        Name = "EMA Status ueberwachen",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0306-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.UeberwacheEmaMeldelinie,
                        Name = "EMA Meldelinie ueberwachen",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0206-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.CardDataWriteSuccessZeitdauerEinschalten,
                        Name = "Karte schreiben erfolgreich signalisieren (Zeitdauer)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0205-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.CardDataWriteSuccessSequenzEinschalten,
                        Name = "Karte schreiben erfolgreich signalisieren (Seq)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0208-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.CardDataWriteFailedSequenzEinschalten,
                        Name = "Karte schreiben fehlgeschlagen signalisieren (Sequenz)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    },
                    new DBPortaktionDefinitionModel()
                    {
                        Id = Guid.Parse("ffffffff-0209-0000-5000-000000000000"),
                        Nr = Interface.EnumPortAktionTyp.CardDataWriteRepeatFailedZeitdauerEinschalten,
                        Name = "Karte schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
                        LastChange = createdAt,
                        LastModifier = nameof(PortaktionDefinitionSeedData),
                    }
                );
        }
    }
}
