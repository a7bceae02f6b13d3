/*
 * Creates, in PostgreSQL, the restoran.MerkezPaylasimIstegi table and two indexes on it, and
 * removes them again when rolled back. Up builds the table first and then indexes it, because each
 * index refers to the table. Down only drops the table.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#pragma warning disable CA1861

namespace Mellanex.Restoran.Persistence.Migrations;

/// <inheritdoc />
[DbContext(typeof(RestoranDbContext))]
[Migration("20261102083859_MerkezPaylasimIstegi")]
public partial class MerkezPaylasimIstegi : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // SubeKimligi, YanitTarihi, SablonId and RedNedeni may be null; all other columns are
        // required. Dates use timestamp without time zone, so stored values carry no offset. Durum
        // is a non-Unicode string capped at 40 characters.
        migrationBuilder.CreateTable(
            name: "MerkezPaylasimIstegi",
            schema: "restoran",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "uuid", nullable: false),
                SubeKimligi = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                SubeAdi = table.Column<string>(type: "character varying(160)", maxLength: 160, nullable: false),
                Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                Token = table.Column<string>(type: "character varying(64)", maxLength: 64, nullable: false),
                IstekTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                YanitTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                SablonId = table.Column<Guid>(type: "uuid", nullable: true),
                RedNedeni = table.Column<string>(type: "character varying(300)", maxLength: 300, nullable: true)
            },
            constraints: table =>
            {
                // The constraints block declares only the primary key on Id, so SablonId gets no
                // foreign key here.
                table.PrimaryKey("PK_MerkezPaylasimIstegi", x => x.Id);
            });

        // Composite index with RowIsActive as the leading column, so it serves filters on
        // RowIsActive alone or on both flags.
        migrationBuilder.CreateIndex(
            name: "IX_MerkezPaylasimIstegi_RowIsActive_RowIsDeleted",
            schema: "restoran",
            table: "MerkezPaylasimIstegi",
            columns: new[] { "RowIsActive", "RowIsDeleted" });

        // The index is not marked unique, so the database accepts duplicate Token values.
        migrationBuilder.CreateIndex(
            name: "IX_MerkezPaylasimIstegi_Token",
            schema: "restoran",
            table: "MerkezPaylasimIstegi",
            column: "Token");
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the table also drops its indexes and rows, so no DropIndex calls are needed.
        migrationBuilder.DropTable(
            name: "MerkezPaylasimIstegi",
            schema: "restoran");
    }
}
