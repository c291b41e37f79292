using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20220923061311_AddTabSystem_DeviceName_Standort")]
    public partial class AddTabSystem_DeviceName_Standort : Migration
    {
    }
}
