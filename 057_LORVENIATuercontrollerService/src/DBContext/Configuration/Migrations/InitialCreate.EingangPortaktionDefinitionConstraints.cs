/*
 * Declares the keys of the link table TAB_EINGANGPORTAKTIONDEFINITION on its create-table builder:
 * a primary key on ID, a uniqueness rule over the two reference columns, and a cascading foreign
 * key from each to its table. The builder's column type is only a generic parameter, so two
 * helpers build the column-selector lambdas from column names.
 */
using System;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class InitialCreate : Migration
    {
        /// <summary>
        /// Adds the keys of the table TAB_EINGANGPORTAKTIONDEFINITION.
        /// </summary>
        /// <param name="table">The builder of the table being created.</param>
        private static void CreateEingangPortaktionDefinitionConstraints<TColumns>(CreateTableBuilder<TColumns> table)
        {
            {

                table.PrimaryKey("PK_TAB_EINGANGPORTAKTIONDEFINITION", Column<TColumns>("ID"));

                // Any given pair of RefIdEingangDefinition and RefIdPortaktionDefinition values
                // may appear in only one row.
                table.UniqueConstraint("AK_TAB_EINGANGPORTAKTIONDEFINITION_RefIdEingangDefinition_RefIdPortaktionDefinition", Columns<TColumns>("RefIdEingangDefinition", "RefIdPortaktionDefinition"));


                // The trailing arguments are no schema, then cascade on update and on delete, so
                // removing a referenced row also removes its link rows.
                table.ForeignKey("FK_TAB_EINGANGPORTAKTIONDEFINITION_TAB_EINGANGDEFINITION_RefIdEingangDefinition", Column<TColumns>("RefIdEingangDefinition"), "TAB_EINGANGDEFINITION", "ID", null, ReferentialAction.Cascade, ReferentialAction.Cascade);


                table.ForeignKey("FK_TAB_EINGANGPORTAKTIONDEFINITION_TAB_PORTAKTIONDEFINITION_RefIdPortaktionDefinition", Column<TColumns>("RefIdPortaktionDefinition"), "TAB_PORTAKTIONDEFINITION", "ID", null, ReferentialAction.Cascade, ReferentialAction.Cascade);
            }
        }

        /// <summary>
        /// Builds x =&gt; x.name; a name with no matching property on TColumns makes
        /// Expression.Property throw.
        /// </summary>
        private static Expression<Func<TColumns, object>> Column<TColumns>(string name)
        {
            var x = Expression.Parameter(typeof(TColumns), "x");
            return Expression.Lambda<Func<TColumns, object>>(Expression.Property(x, name), x);
        }

        private static Expression<Func<TColumns, object>> Columns<TColumns>(string first, string second)
        {
            var x = Expression.Parameter(typeof(TColumns), "x");
            var firstProperty = Expression.Property(x, first);
            var secondProperty = Expression.Property(x, second);
            // Both property reads go into one Tuple constructor call, so a single selector names
            // two columns.
            var constructor = typeof(Tuple<,>)
                .MakeGenericType(firstProperty.Type, secondProperty.Type)
                .GetConstructor(new[] { firstProperty.Type, secondProperty.Type });
            return Expression.Lambda<Func<TColumns, object>>(Expression.New(constructor, firstProperty, secondProperty), x);
        }
    }
}
