/*
 * Adds a PostgreSQL settings table to the schema for RestoranDbContext, and removes it again on
 * rollback. Up creates the table with an identity key, the setting columns and a block of audit
 * and record-status columns, then builds two indexes on it. Down drops the table, which takes its
 * indexes and every stored row with it.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261027234408_SistemAyar")]
    public partial class SistemAyar : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Id uses identity-by-default, so PostgreSQL assigns it unless an insert supplies a
            // value. Inserts that omit the numeric flags get 0, RcrdStts gets true, and InsrtTrh
            // takes CURRENT_TIMESTAMP from the database server rather than from the application.
            migrationBuilder.CreateTable(
                name: "t_sistem_ayar",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    Anahtar = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false, comment: "Ayar anahtari (ornek: api.url, harcama koridorlari)"),
                    Deger = table.Column<string>(type: "text", nullable: false, comment: "Ayar degeri — JSON veya duz metin"),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true, comment: "Ayarin ne ise yaradigi (UI'da gosterilir)"),
                    Kategori = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: false),
                    Id1 = table.Column<long>(type: "bigint", nullable: false),
                    Aprvl = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    Sdrm = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    Sil = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    Rvzn = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    Kilit = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: true),
                    Trh = table.Column<string>(type: "timestamp with time zone", nullable: false),
                    RcrdStts = table.Column<bool>(type: "boolean", nullable: false, defaultValue: true),
                    InsrtIp = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: true),
                    InsrtKllnc = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: true),
                    InsrtTrh = table.Column<string>(type: "timestamp with time zone", nullable: false, defaultValueSql: "CURRENT_TIMESTAMP"),
                    InsrtUsr = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: true),
                    UpdtIp = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: true),
                    UpdtKllnc = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: true),
                    UpdtTrh = table.Column<string>(type: "timestamp with time zone", nullable: true),
                    UpdtUsr = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: true),
                    DltTrh = table.Column<string>(type: "timestamp with time zone", nullable: true),
                    DltUsr = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: true)
                },
                constraints: table =>
                {
                    // The key covers Id alone. Anahtar's uniqueness is enforced only by the
                    // filtered index below, not by a constraint.
                    table.PrimaryKey("PK_t_sistem_ayar", x => x.Id);
                });

            // The filter limits uniqueness to rows whose RcrdStts is true. A row with key api.url
            // and RcrdStts false therefore lets a new active api.url row be inserted, but a second
            // active api.url row is rejected. The column name is quoted so PostgreSQL keeps its
            // mixed case.
            migrationBuilder.CreateIndex(
                name: "IX_t_sistem_ayar_Anahtar",
                table: "t_sistem_ayar",
                column: "Anahtar",
                unique: true,
                filter: "\"RcrdStts\" = true");

            // This index is non-unique and unfiltered, so it allows many rows per category and
            // covers rows whatever their RcrdStts value.
            migrationBuilder.CreateIndex(
                name: "IX_t_sistem_ayar_Kategori",
                table: "t_sistem_ayar",
                column: "Kategori");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back removes the table and its indexes together, and the setting rows are
            // not kept anywhere.
            migrationBuilder.DropTable(
                name: "t_sistem_ayar");
        }
    }
}
