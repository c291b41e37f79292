using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations;

[DbContext(typeof(TuercontrollerConfigurationDBContext))]
[Migration("20200220154058_AddExtraIOBoxPortaktionUeberwacheSabotag2")]
public partial class AddExtraIOBoxPortaktionUeberwacheSabotag2 : Migration
{
}
