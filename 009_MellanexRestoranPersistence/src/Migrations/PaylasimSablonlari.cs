using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20261114130000_PaylasimSablonlari")]
    public partial class PaylasimSablonlari : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "PaylasimSablonlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(300)", maxLength: 300, nullable: true),
                    SeceneklerDahil = table.Column<bool>(type: "boolean", nullable: false),
                    RecetelerDahil = table.Column<bool>(type: "boolean", nullable: false),
                    KombolarDahil = table.Column<bool>(type: "boolean", nullable: false),
                    MekanDahil = table.Column<bool>(type: "boolean", nullable: false),
                    KategoriIdleri = table.Column<string>(type: "text", nullable: false, defaultValue: ""),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PaylasimSablonlari", x => x.Id);
                });

            migrationBuilder.CreateIndex(
                name: "IX_PaylasimSablonlari_Ad",
                schema: "restoran",
                table: "PaylasimSablonlari",
                column: "Ad",
                unique: true,
                filter: "\"RowIsDeleted\" = false");

            migrationBuilder.CreateIndex(
                name: "IX_PaylasimSablonlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "PaylasimSablonlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }
    }
}
