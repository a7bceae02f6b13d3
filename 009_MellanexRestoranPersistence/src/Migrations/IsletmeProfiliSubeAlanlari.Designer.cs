using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

[Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
[Microsoft.EntityFrameworkCore.Migrations.Migration("20260916002000_IsletmeProfiliSubeAlanlari")]
public partial class IsletmeProfiliSubeAlanlari : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.AddColumn<string>(
            name: "MerkezIsletmeNo",
            schema: "restoran",
            table: "IsletmeProfilleri",
            type: "character varying(16)",
            maxLength: 16,
            nullable: true);

        migrationBuilder.AddColumn<short>(
            name: "SubeSlotu",
            schema: "restoran",
            table: "IsletmeProfilleri",
            type: "smallint",
            nullable: false,
            defaultValue: (short)0);

        migrationBuilder.AddColumn<bool>(
            name: "SubeYonetimiIzni",
            schema: "restoran",
            table: "IsletmeProfilleri",
            type: "boolean",
            nullable: false,
            defaultValue: false);
    }
}
