/*
 * Adds three independent tables to the restoran schema in PostgreSQL when applied, and removes
 * them when rolled back. Up creates CariGruplari, Hizmetler and MasrafMerkezleri, each with a uuid
 * key, a required Ad, optional Kod and Aciklama, and the same four Row columns, then indexes each
 * table's Ad and its pair of active and deleted flags. Down drops the same three tables, and since
 * no table references another, neither method depends on the order of its steps.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Contexts.RestoranDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20261018215600_ErpCariGrupMasrafHizmet")]
    public partial class ErpCariGrupMasrafHizmet : Migration
    {
        /// <summary>
        /// Tables are created before their indexes because each CreateIndex needs its table to
        /// exist already. No column is given a database default, so every insert must supply Id,
        /// RowCreatedDate, RowIsActive and RowIsDeleted itself.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Kod is nullable and has no unique index, so any number of groups may lack a Kod or
            // share the same one. RowCreatedDate and RowUpdatedDate use timestamp without time
            // zone, so no offset is stored alongside the value.
            migrationBuilder.CreateTable(
                name: "CariGruplari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    Kod = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CariGruplari", x => x.Id);
                });

            // Fiyat as numeric(14,2) leaves 12 digits before the point, so 123456789012.34 fits
            // but 1000000000000 overflows, and extra decimals are rounded, so 9.999 is stored as
            // 10.00. KdvOrani as numeric(5,2) holds at most 999.99, and a rate of 18 is stored as
            // 18.00.
            migrationBuilder.CreateTable(
                name: "Hizmetler",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(150)", maxLength: 150, nullable: false),
                    Kod = table.Column<string>(type: "character varying(30)", maxLength: 30, nullable: true),
                    Fiyat = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    KdvOrani = table.Column<decimal>(type: "numeric(5,2)", precision: 5, scale: 2, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Hizmetler", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "MasrafMerkezleri",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Ad = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    Kod = table.Column<string>(type: "character varying(20)", maxLength: 20, nullable: true),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MasrafMerkezleri", x => x.Id);
                });

            // This index is not unique, so two groups may still share the same Ad; it serves
            // lookups and sorting by name.
            migrationBuilder.CreateIndex(
                name: "IX_CariGruplari_Ad",
                schema: "restoran",
                table: "CariGruplari",
                column: "Ad");

            // RowIsActive leads the composite key, so a query filtering on both flags, or on
            // RowIsActive alone, can use this index.
            migrationBuilder.CreateIndex(
                name: "IX_CariGruplari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "CariGruplari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_Hizmetler_Ad",
                schema: "restoran",
                table: "Hizmetler",
                column: "Ad");

            migrationBuilder.CreateIndex(
                name: "IX_Hizmetler_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Hizmetler",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            migrationBuilder.CreateIndex(
                name: "IX_MasrafMerkezleri_Ad",
                schema: "restoran",
                table: "MasrafMerkezleri",
                column: "Ad");

            migrationBuilder.CreateIndex(
                name: "IX_MasrafMerkezleri_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "MasrafMerkezleri",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }

        /// <summary>
        /// Dropping a table also removes its indexes and primary key, so no DropIndex calls are
        /// needed. All rows in the three tables are lost on rollback.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(name: "CariGruplari", schema: "restoran");
            migrationBuilder.DropTable(name: "Hizmetler", schema: "restoran");
            migrationBuilder.DropTable(name: "MasrafMerkezleri", schema: "restoran");
        }
    }
}
