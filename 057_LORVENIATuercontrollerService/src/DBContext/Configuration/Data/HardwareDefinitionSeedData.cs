/*
 * Seeds a single hardware definition row for the RS485 bus through EF Core's HasData. Its Id is
 * the value that every device definition in GeraeteDefinitionSeedData references. HAL_Type stores
 * an assembly-qualified type name in the form "Type, Assembly".
 */
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data
{
    public class HardwareDefinitionSeedData : IEntityTypeConfiguration<DBHardwareDefinitionModel>
    {
        public void Configure(EntityTypeBuilder<DBHardwareDefinitionModel> builder)
        {
            DateTime datum = new DateTime(2020, 02, 17);
            // Changing this Id also requires updating the references in GeraeteDefinitionSeedData.
            builder.HasData(
            new DBHardwareDefinitionModel
            {
                Id = Guid.Parse("a4850000-0000-0000-0000-000000000000"),
                Name = "RS485",
                HAL_Type = "LORVENIA.Tuercontroller.HardwareAdapter.RS485.Adapter.HardwareAdapterRS485, LORVENIA.Tuercontroller.HardwareAdapter.RS485",
				Comment = "RS485 an Bus direkt am TC",
                LastChange = datum,
                LastModifier= "HardwareDefinitionSeedData",
            }
            );
        }
    }
}
