using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260910122722_RolYetkileri")]
    public partial class RolYetkileri : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "RolYetkileri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Rol = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    YetkiKodu = table.Column<string>(type: "character varying(120)", maxLength: 120, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_RolYetkileri", x => x.Id);
                });

            migrationBuilder.CreateIndex(
                name: "IX_RolYetkileri_Rol_YetkiKodu",
                schema: "restoran",
                table: "RolYetkileri",
                columns: new[] { "Rol", "YetkiKodu" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_RolYetkileri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "RolYetkileri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }
    }
}
