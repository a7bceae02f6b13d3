using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261124025455_AramaCihazlari")]
    /// <inheritdoc />
    public partial class AramaCihazlari : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "AramaCihazlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    Tip = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    AgPortu = table.Column<int>(type: "integer", nullable: false),
                    CihazAdresi = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    HatNumarasi = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AramaCihazlari", x => x.Id);
                });

            migrationBuilder.CreateIndex(
                name: "IX_AramaCihazlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "AramaCihazlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }
    }
}
