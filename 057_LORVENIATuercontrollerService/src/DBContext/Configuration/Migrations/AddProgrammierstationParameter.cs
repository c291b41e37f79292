/*
 * Entity Framework migration for the Tuercontroller configuration context that adds one parameter
 * row for a fixed parameter definition to each matching Eingang, using a single raw SQLite
 * statement.
 */
using System;
using LORVENIA.Base.Service.DBContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20210908095332_AddProgrammierstationParameter")]
    public partial class AddProgrammierstationParameter : Migration
    {
        /// <summary>
        /// Only adds rows. Existing parameter rows are left unchanged.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // One INSERT ... SELECT picks each Eingang of the given Eingangdefinition whose
            // definition is linked to the parameter definition. It gives each one a row with a
            // random version-4-style GUID text ID, IsActive 0 and Value 0. The NOT IN subquery
            // skips any Eingang that already has a row for that parameter. The timestamp is the
            // local time when Up runs, written into the SQL as text.
            migrationBuilder.Sql(@"INSERT INTO TAB_EINGANGPARAMETER" +
                                 "(ID, S_LASTCHANGE, S_LASTMODIFIER, RefIdEingang, RefIdParameterdefinition, " +
                                 "IsActive, Value)" +
                                 "    SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4'" +
                                 " || substr(upper(hex(randomblob(2))), 2) || '-'" +
                                 " || substr('89AB', abs(random()) % 4 + 1, 1) || " +
                                 "substr(upper(hex(randomblob(2))), 2)" +
                                 " || '-' || upper(hex(randomblob(6))),  " +
                                 "             '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fffffff") + "','Migration', e.ID, '00000000-0004-0000-BBBB-000000000000" +
                                 "', 0, 0" +
                                 "      FROM TAB_EINGANG e, TAB_EINGANGPARAMETERDEFINITION epd, TAB_PARAMETERDEFINITION pd" +
                                 "                 WHERE e.RefIdEingangdefinition = 'E0300000-0000-0000-4000-000000000000'" +
                                 "                   AND epd.RefIdEingangDefinition = e.RefIdEingangdefinition" +
                                 "                   AND epd.RefIdParameterDefinition = pd.ID" +
                                 "                   AND pd.ID = '00000000-0004-0000-BBBB-000000000000'" +
                                 "                   AND e.ID NOT IN" +
                                 "             (SELECT e.ID FROM TAB_EINGANG e, TAB_EINGANGPARAMETER ep" +
                                 "                      WHERE  e.Id = ep.RefIdEingang" +
                                 "                        AND ep.RefIdParameterDefinition = '00000000-0004-0000-BBBB-000000000000')");

        }

        /// <summary>
        /// Empty, so reverting this migration keeps every row that Up inserted.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
