using System.Reflection;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Update;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class DropVerschluesselungRSA : Migration
    {
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);
    }
}
