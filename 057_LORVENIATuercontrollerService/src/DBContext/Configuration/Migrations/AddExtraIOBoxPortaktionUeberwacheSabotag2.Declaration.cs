using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations;

public partial class AddExtraIOBoxPortaktionUeberwacheSabotag2 : Migration
{
}
