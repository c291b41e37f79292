/*
 * Gives an Entity Framework Core migration class an explicit public parameterless constructor.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;
using Microsoft.EntityFrameworkCore.ChangeTracking;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    public partial class EinstellungenUpdateProfileByNotificationV2 : Migration
    {
        /// <summary>
        /// The body is empty, so creating an instance runs only the base Migration constructor and
        /// sets no state of its own.
        /// </summary>
        public EinstellungenUpdateProfileByNotificationV2()
        {

        }
    }
}
