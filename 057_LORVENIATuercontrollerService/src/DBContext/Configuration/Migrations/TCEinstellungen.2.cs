using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using LORVENIA.Base.Service.DBContext.Extensions;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
        public partial class TCEinstellungen : Migration
        {
        }
}
