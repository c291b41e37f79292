using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations;

[DbContext(typeof(Configuration.DevicecontrollerConfigurationDBContext))]
[Migration("20250312091445_AddEinstellungDisableBeep")]
public partial class AddEinstellungDisableBeep : Migration
{
    /// <summary>
    /// EF Core finds this migration by its attribute id and creates it through this parameterless
    /// constructor.
    /// </summary>
    public AddEinstellungDisableBeep()
    {
    }
}
