using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using LORVENIA.Base.Service.DBContext.Configuration;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20220223123647_AddSeedData_MobilfunkMCCMNC")]
    public partial class AddSeedData_MobilfunkMCCMNC : Migration
    {
    }
}
