/*
 * Generic configuration shared by event entity types. It maps the common event columns on top of
 * the default configuration and leaves the table name to each derived class. A derived class calls
 * this Configure first, then adds ToTable and its own columns.
 */
using System;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LORVENIA.Base.Service.DBContext.Events.DBModels;

namespace LORVENIA.Base.Service.EntityTypeConfigurations;

internal class EventEntityTypeConfiguration<TModel> : DefaultEntityTypeConfiguration<TModel>
    where TModel : EventEntity
{
    public override void Configure(EntityTypeBuilder<TModel> builder)
    {
        base.Configure(builder);

        builder.Property(b => b.EventTime).HasColumnName("EVENTTIME").IsRequired();
        // Rows inserted without a value get DateTime.MinValue in SORTEVENTTIMEUTC, so they sort
        // before every real event time.
        builder.Property(b => b.SortEventTimeUtc).HasColumnName("SORTEVENTTIMEUTC").IsRequired().HasDefaultValue(DateTime.MinValue);
        builder.Property(b => b.PortEventType).HasColumnName("PORTEVENTTYPE");
        builder.Property(b => b.PersonToken).HasColumnName("PERSONTOKEN");
        builder.Property(b => b.IdentmediumToken).HasColumnName("IDENTMEDIUMTOKEN");
        builder.Property(b => b.CardSerialNumber).HasColumnName("CARDSERIALNUMBER");
            
        // ISDELETED is required and defaults to false, while the two deletion time columns below
        // stay optional.
        builder.Property(b => b.IsDeleted).HasColumnName("ISDELETED").IsRequired().HasDefaultValue(false);
        builder.Property(b => b.DeletedTime).HasColumnName("DELETEDTIME");
        builder.Property(b => b.SortDeletedTimeUtc).HasColumnName("SORTDELETEDTIMEUTC");

        builder.Property(b => b.DataHubToken).HasColumnName("DATAHUBTOKEN");
        builder.Property(b => b.DataHubUrl).HasColumnName("DATAHUBURL");

    }
}
