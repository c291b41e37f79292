using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using LORVENIA.Base.Service.DBContext.Configuration;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    public partial class AddEinstellungenSystemServices : Migration
    {
    }
}
