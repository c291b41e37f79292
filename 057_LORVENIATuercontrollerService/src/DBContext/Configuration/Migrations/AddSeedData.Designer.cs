using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class AddSeedData : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DeleteData("TAB_EINGANGGERAETEDEFINITION", "ID", new Guid("e0100000-eedd-d020-0000-000000000003"));

            migrationBuilder.DeleteData("TAB_EINGANGGERAETEDEFINITION", "ID", new Guid("e0100000-eedd-da00-0000-000000000002"));

            migrationBuilder.DeleteData("TAB_EINGANGGERAETEDEFINITION", "ID", new Guid("e0100000-eedd-da10-0000-000000000001"));

            migrationBuilder.DeleteData("TAB_EINGANGGERAETEDEFINITION", "ID", new Guid("e0200000-eedd-de10-0000-000000000004"));

            migrationBuilder.DeleteData("TAB_EINGANGGERAETEDEFINITION", "ID", new Guid("e0300000-eedd-d020-0000-000000000004"));

            migrationBuilder.DeleteData("TAB_EINGANGGERAETEDEFINITION", "ID", new Guid("e0300000-eedd-da00-0000-000000000004"));

            migrationBuilder.DeleteData("TAB_EINGANGGERAETEDEFINITION", "ID", new Guid("e0300000-eedd-da10-0000-000000000004"));

            migrationBuilder.DeleteData("TAB_EINGANGGERAETEDEFINITION", "ID", new Guid("e0400000-eedd-d020-0000-000000000004"));

            migrationBuilder.DeleteData("TAB_EINGANGGERAETEDEFINITION", "ID", new Guid("e0400000-eedd-da00-0000-000000000004"));

            migrationBuilder.DeleteData("TAB_EINGANGGERAETEDEFINITION", "ID", new Guid("e0500000-eedd-d020-0000-000000000004"));

            migrationBuilder.DeleteData("TAB_EINGANGGERAETEDEFINITION", "ID", new Guid("e0500000-eedd-da00-0000-000000000004"));

            migrationBuilder.DeleteData("TAB_EINGANGPARAMETERDEFINITION", "ID", new Guid("e0100000-0000-0000-bbbb-000000000001"));

            migrationBuilder.DeleteData("TAB_EINGANGPARAMETERDEFINITION", "ID", new Guid("e0100000-0000-0000-bbbb-000000000002"));

            migrationBuilder.DeleteData("TAB_EINGANGPARAMETERDEFINITION", "ID", new Guid("e0100000-0000-0000-bbbb-000000000003"));

            migrationBuilder.DeleteData("TAB_EINGANGPARAMETERDEFINITION", "ID", new Guid("e0200000-0000-0000-bbbb-000000000003"));

            migrationBuilder.DeleteData("TAB_EINGANGPARAMETERDEFINITION", "ID", new Guid("e0300000-0000-0000-bbbb-000000000003"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0101-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0102-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0106-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0108-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0200000-0101-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0101-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0106-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0108-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0302-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0400000-0101-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0400000-0302-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0400000-0306-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0500000-0101-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200011-0001-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200011-0003-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200011-0031-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200011-0033-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200012-0010-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200012-0013-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200012-0016-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200012-0019-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200012-0020-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200012-0031-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200012-0033-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200013-0001-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200013-0003-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200013-0009-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200013-0031-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200013-0033-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200014-0010-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200014-0013-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200014-0016-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200014-0019-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200014-0020-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200014-0031-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200014-0033-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200021-0102-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200021-0302-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200022-0106-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200023-0102-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200023-0302-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200024-0106-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200024-0306-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("d0200025-0108-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000000-0101-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000001-0004-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000001-0006-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000002-0008-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000002-0011-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000002-0014-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000002-0017-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000002-0018-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000004-0005-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000004-0008-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000004-0011-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000004-0014-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000004-0017-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da000025-0108-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100000-0101-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100001-0004-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100001-0006-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100002-0008-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100002-0011-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100002-0014-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100002-0017-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100002-0018-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100004-0005-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100004-0008-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100004-0011-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100004-0014-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100004-0017-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100011-0001-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100011-0003-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100012-0010-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100012-0013-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100012-0016-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100012-0019-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100012-0020-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100021-0102-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100021-0302-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100022-0106-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("da100025-0108-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("de100000-0101-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("de100002-0008-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("de100004-0008-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("de100011-0001-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTAKTIONDEFINITION", "ID", new Guid("de100099-0041-0000-9000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0000-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0002-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0007-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0110-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0001-0001-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0003-0006-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0004-0001-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0005-0001-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0006-0006-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0008-0002-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0016-0003-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0017-0003-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0200000-0001-0001-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0200000-0008-0002-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0200000-0041-0002-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0001-0001-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0003-0006-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0004-0001-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0005-0001-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0006-0006-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0008-0002-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0016-0003-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0016-0004-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0017-0003-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0018-0007-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0400000-0008-0002-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0400000-0009-0005-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0400000-0018-0007-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0500000-0004-0001-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0500000-0006-0006-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0500000-0031-0001-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0500000-0033-0006-8000-000000000000"));

            migrationBuilder.DeleteData("TAB_PROFIL_TUERCONTROLLER", "ID", new Guid("00000000-0000-0000-c000-000000000001"));

            migrationBuilder.DeleteData("TAB_VERSCHLUESSELUNG_RSA", "ID", new Guid("00000000-0000-0000-cccc-000000000001"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0001-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0003-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0004-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0005-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0006-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0008-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0016-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0100000-0017-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0200000-0001-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0200000-0008-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0200000-0041-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0001-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0003-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0004-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0005-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0006-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0008-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0016-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0017-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0300000-0018-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0400000-0008-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0400000-0009-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0400000-0018-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0500000-0004-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0500000-0006-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0500000-0031-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGPORTAKTIONDEFINITION", "ID", new Guid("e0500000-0033-0000-6000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("d0200011-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("d0200012-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("d0200013-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("d0200014-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("d0200021-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("d0200022-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("d0200023-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("d0200024-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("d0200025-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da000000-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da000001-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da000002-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da000004-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da000025-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da100000-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da100001-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da100002-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da100004-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da100011-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da100012-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da100021-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da100022-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("da100025-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("de100000-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("de100002-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("de100004-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("de100011-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_MODULPORTDEFINITION", "ID", new Guid("de100099-ffff-0000-3000-000000000000"));

            migrationBuilder.DeleteData("TAB_PARAMETERDEFINITION", "ID", new Guid("00000000-0001-0000-bbbb-000000000000"));

            migrationBuilder.DeleteData("TAB_PARAMETERDEFINITION", "ID", new Guid("00000000-0002-0000-bbbb-000000000000"));

            migrationBuilder.DeleteData("TAB_PARAMETERDEFINITION", "ID", new Guid("00000000-0003-0000-bbbb-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0010-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0011-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0013-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0014-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0019-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0020-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0101-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0102-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0106-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0108-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0302-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0306-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0100000-ffff-0001-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0100000-ffff-0002-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0100000-ffff-0003-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0100000-ffff-0006-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0200000-ffff-0001-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0200000-ffff-0002-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0300000-ffff-0001-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0300000-ffff-0002-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0300000-ffff-0003-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0300000-ffff-0004-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0300000-ffff-0006-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0300000-ffff-0007-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0400000-ffff-0002-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0400000-ffff-0005-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0400000-ffff-0007-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0500000-ffff-0001-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONSETDEFINITION", "ID", new Guid("e0500000-ffff-0006-7000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGDEFINITION", "ID", new Guid("e0100000-0000-0000-4000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGDEFINITION", "ID", new Guid("e0200000-0000-0000-4000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGDEFINITION", "ID", new Guid("e0300000-0000-0000-4000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGDEFINITION", "ID", new Guid("e0400000-0000-0000-4000-000000000000"));

            migrationBuilder.DeleteData("TAB_EINGANGDEFINITION", "ID", new Guid("e0500000-0000-0000-4000-000000000000"));

            migrationBuilder.DeleteData("TAB_GERAETEDEFINITION", "ID", new Guid("d0200fff-ffff-0000-1000-000000000000"));

            migrationBuilder.DeleteData("TAB_GERAETEDEFINITION", "ID", new Guid("da000fff-ffff-0000-1000-000000000000"));

            migrationBuilder.DeleteData("TAB_GERAETEDEFINITION", "ID", new Guid("da100fff-ffff-0000-1000-000000000000"));

            migrationBuilder.DeleteData("TAB_GERAETEDEFINITION", "ID", new Guid("de100fff-ffff-0000-1000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0001-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0003-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0004-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0005-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0006-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0008-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0009-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0016-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0017-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0018-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0031-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0033-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_PORTAKTIONDEFINITION", "ID", new Guid("ffffffff-0041-0000-5000-000000000000"));

            migrationBuilder.DeleteData("TAB_HARDWAREDEFINITION", "ID", new Guid("a4850000-0000-0000-0000-000000000000"));
        }
    }
}
