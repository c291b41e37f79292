namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;


    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20210216151235_EingangDef_and_EingangPara_Programmierstation")]
    partial class EingangDef_and_EingangPara_Programmierstation {
    }
}
