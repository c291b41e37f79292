using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20220614055117_BugfixEingangPortaktionDefinition")]
    public partial class BugfixEingangPortaktionDefinition : Migration
    {
    }
}
