/*
 * Gives this partial Entity Framework Core migration class an empty public parameterless
 * constructor.
 */
using LORVENIA.Base.Service.DBContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.Logging;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    public partial class AddEinstellungenBookingShowEventHistory : Migration
    {
        /// <summary>
        /// Takes no arguments and runs no code beyond the implicit call to the Migration base
        /// constructor.
        /// </summary>
        public AddEinstellungenBookingShowEventHistory()
        {
        }
    }
}
