/*
 * Gives this partial Entity Framework Core migration class an empty parameterless constructor.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations;

public partial class AddEinstellungDisableBeep : Migration
{
    /// <summary>
    /// Does nothing beyond the implicit call to the base Migration constructor.
    /// </summary>
    public AddEinstellungDisableBeep()
    {
    }
}
