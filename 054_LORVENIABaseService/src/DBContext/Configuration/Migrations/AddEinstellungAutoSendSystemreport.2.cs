#nullable disable
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    public partial class AddEinstellungAutoSendSystemreport : Migration
    {
    }
}
