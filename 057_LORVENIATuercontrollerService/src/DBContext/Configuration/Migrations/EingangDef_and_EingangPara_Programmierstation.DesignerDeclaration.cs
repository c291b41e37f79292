namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;


    partial class EingangDef_and_EingangPara_Programmierstation {
    }
}
