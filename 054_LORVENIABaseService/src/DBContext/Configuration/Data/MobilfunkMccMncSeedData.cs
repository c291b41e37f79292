/*
 * Builds the seed rows of the mobile network code table from Resources/mcc-mnc-table.json under
 * the application base directory, which Newtonsoft.Json deserializes into model objects.
 * CreateSeedData gives each object a key hashed from its MCC and MNC, plus fixed audit fields.
 * Configure hands the array to HasData only when it is not null. A missing file, or any exception
 * while reading or parsing, is logged and yields null, and the model then has no seed rows for
 * this entity.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Base.Service.Globals;
using log4net;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace LORVENIA.Base.Service.DBContext.Configuration.Data;

public class MobilfunkMccMncSeedData : IEntityTypeConfiguration<DBMobilfunkMccMncModel>
{
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    private string _ImportFilename { get; } = "mcc-mnc-table.json";

    public void Configure(EntityTypeBuilder<DBMobilfunkMccMncModel> builder)
    {
        var renbetixLagerModelNummern = CreateSeedData();
        if (renbetixLagerModelNummern != null)
        {
            builder.HasData(renbetixLagerModelNummern);
        }
    }

    internal DBMobilfunkMccMncModel[] CreateSeedData()
    {
        try
        {
            var filename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", _ImportFilename);

            if (!File.Exists(filename))
            {
                _logger.Error($"MobilfunkMccMncSeedData File not found '{filename}'");
                return null;
            }

            // With Ignore, a JSON null leaves the property at the value the model object was
            // created with, instead of overwriting it with null.
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            };

            var seedData = JsonConvert.DeserializeObject<DBMobilfunkMccMncModel[]>(File.ReadAllText(filename, Encoding.UTF8), settings);

            if (seedData != null)
            {
                // Id is derived from the row's MCC and MNC and LastChange is the date of the seeding
                // migration, so every build of the model gives the same seed data and migrations
                // added afterwards leave these rows alone.
                foreach (var seedItem in seedData)
                {
                    // MD5 gives exactly the 16 bytes the Guid constructor needs. For MCC "262" and
                    // MNC "01" the hashed text is "262/01", and that pair always yields the same
                    // Id. Entries that repeat a pair get equal Ids, which EF Core rejects when it
                    // validates the model, outside this try block.
                    seedItem.Id = new Guid(MD5.HashData(Encoding.UTF8.GetBytes(seedItem.MobileCountryCode + "/" + seedItem.MobileNetworkCode)));
                    seedItem.LastChange = new DateTime(2022, 2, 23);
                    seedItem.LastModifier = "MobilfunkMccMncSeedData";
                }
            }
            return seedData;
        }
        catch (Exception ex)
        {
            _logger.Fatal("MobilfunkMccMncSeedData", ex);
        }
        return null;
    }
}
