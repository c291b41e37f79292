using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
#nullable disable

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations;
internal partial class TuercontrollerConfigurationDBContextModelSnapshot : ModelSnapshot {
}
