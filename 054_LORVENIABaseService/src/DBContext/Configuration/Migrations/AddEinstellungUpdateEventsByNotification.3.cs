using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20221206112545_AddEinstellungUpdateEventsByNotification")]
    public partial class AddEinstellungUpdateEventsByNotification : Migration
    {
    }
}
