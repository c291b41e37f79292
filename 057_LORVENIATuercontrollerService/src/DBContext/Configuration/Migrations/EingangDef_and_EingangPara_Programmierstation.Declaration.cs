using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class EingangDef_and_EingangPara_Programmierstation: Migration {
    }
}
