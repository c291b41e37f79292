using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20220919140546_Tab_RegisterDevice_DeviceName_OptionalV2")]
    public partial class Tab_RegisterDevice_DeviceName_OptionalV2 : Migration
    {
    }
}
