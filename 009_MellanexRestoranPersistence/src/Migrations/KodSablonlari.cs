/*
 * Creates the KodSablonlari table in the PostgreSQL "restoran" schema with two indexes when
 * applied, and drops it again when rolled back. Up builds the table first because both indexes
 * reference it, and Down removes everything Up added with a single drop.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260915231249_KodSablonlari")]
    public partial class KodSablonlari : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Varlik is stored as non-Unicode varchar(40) and is required. Sema is the only text
            // column that accepts null. Timestamps have no time zone, so values are stored exactly
            // as the application sends them.
            migrationBuilder.CreateTable(
                name: "KodSablonlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Varlik = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Varsayilan = table.Column<string>(type: "character varying(12)", maxLength: 12, nullable: false),
                    Sema = table.Column<string>(type: "character varying(3)", maxLength: 3, nullable: true),
                    Hane = table.Column<short>(type: "smallint", nullable: false),
                    SiradakiNo = table.Column<int>(type: "integer", nullable: false),
                    SonDegisiklikTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key and has no default here, so every insert must supply a
                    // Guid.
                    table.PrimaryKey("PK_KodSablonlari", x => x.Id);
                });

            // RowIsActive leads this composite index, so lookups filtering on RowIsDeleted alone
            // cannot seek on it.
            migrationBuilder.CreateIndex(
                name: "IX_KodSablonlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "KodSablonlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // The unique index covers all rows regardless of RowIsDeleted, so a soft-deleted row
            // still blocks inserting another row with the same Varlik.
            migrationBuilder.CreateIndex(
                name: "IX_KodSablonlari_Varlik",
                schema: "restoran",
                table: "KodSablonlari",
                column: "Varlik",
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table removes both indexes and all stored rows along with it.
            migrationBuilder.DropTable(
                name: "KodSablonlari",
                schema: "restoran");
        }
    }
}
