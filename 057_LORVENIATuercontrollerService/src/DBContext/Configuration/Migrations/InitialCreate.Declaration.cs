using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable 1591

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class InitialCreate : Migration
    { }
}
