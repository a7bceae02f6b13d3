/*
 * EF Core migration for RestoranDbContext that adds the SistemAyarlari table in the restoran
 * schema and removes it on rollback. Up creates the table first, then the two indexes that depend
 * on it. Down only drops the table, and PostgreSQL removes its indexes with it.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

// SistemAyar.cs creates another product's "t_sistem_ayar" table and stays out of the build.
[Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
[Migration("20261027234408_SistemAyar")]
public partial class SistemAyar : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Id is a uuid primary key; Anahtar is required and capped at 100 characters, while Deger
        // is unbounded text and may be null.
        migrationBuilder.CreateTable(
            name: "SistemAyarlari",
            schema: "restoran",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "uuid", nullable: false),
                Anahtar = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                Deger = table.Column<string>(type: "text", nullable: true),
                RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_SistemAyarlari", x => x.Id);
            });

        // Composite index over the two row-state flags, with RowIsActive listed first.
        migrationBuilder.CreateIndex(
            name: "IX_SistemAyarlari_RowIsActive_RowIsDeleted",
            schema: "restoran",
            table: "SistemAyarlari",
            columns: new[] { "RowIsActive", "RowIsDeleted" });

        // Unique index: inserting a second row with an Anahtar that already exists fails in the
        // database.
        migrationBuilder.CreateIndex(
            name: "IX_SistemAyarlari_Anahtar",
            schema: "restoran",
            table: "SistemAyarlari",
            column: "Anahtar",
            unique: true);
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropTable(name: "SistemAyarlari", schema: "restoran");
    }
}
