using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20230127104553_AddRegisterDevice_DisabledSslCertificateValidation")]
    public partial class AddRegisterDeviceDisabledSslCertificateValidation : Migration
    {
    }
}
