/*
 * Up creates the Sozlesmeler table in the restoran schema, with a foreign key to Cariler and three
 * indexes. Down drops that table again. Cariler must already exist when Up runs, since the foreign
 * key points at it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class SozlesmeModulu : Migration
    {
        /// <summary>
        /// Runs the create-table step before the indexes, because each index needs its table to
        /// exist.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Tutar as numeric(14,2) holds up to 12 digits before the point and 2 after, so the
            // largest value is 999999999999.99. The timestamps are stored without time zone, so no
            // offset conversion is applied. BitisTarihi and Aciklama are the only nullable
            // business fields.
            migrationBuilder.CreateTable(
                name: "Sozlesmeler",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    SubeId = table.Column<Guid>(type: "uuid", nullable: false),
                    CariId = table.Column<Guid>(type: "uuid", nullable: false),
                    Baslik = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: false),
                    BaslangicTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    BitisTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Tutar = table.Column<decimal>(type: "numeric(14,2)", precision: 14, scale: 2, nullable: false),
                    Periyot = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Durum = table.Column<string>(type: "character varying(40)", unicode: false, maxLength: 40, nullable: false),
                    Aciklama = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    // Id has no database default, so every insert must supply the uuid.
                    table.PrimaryKey("PK_Sozlesmeler", x => x.Id);
                    // Restrict blocks deleting a Cariler row while any Sozlesmeler row still
                    // references it. SubeId gets no foreign key here.
                    table.ForeignKey(
                        name: "FK_Sozlesmeler_Cariler_CariId",
                        column: x => x.CariId,
                        principalSchema: "restoran",
                        principalTable: "Cariler",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Speeds up lookups by CariId and the reference check made when a Cariler row is
            // deleted.
            migrationBuilder.CreateIndex(
                name: "IX_Sozlesmeler_CariId",
                schema: "restoran",
                table: "Sozlesmeler",
                column: "CariId");

            // Serves queries that filter on both row flags together.
            migrationBuilder.CreateIndex(
                name: "IX_Sozlesmeler_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "Sozlesmeler",
                columns: new[] { "RowIsActive", "RowIsDeleted" });

            // Column order matters: this index serves filters on SubeId alone or SubeId with a
            // BaslangicTarihi range, but not on the date alone.
            migrationBuilder.CreateIndex(
                name: "IX_Sozlesmeler_SubeId_BaslangicTarihi",
                schema: "restoran",
                table: "Sozlesmeler",
                columns: new[] { "SubeId", "BaslangicTarihi" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its indexes and foreign key in PostgreSQL, along
            // with all its rows.
            migrationBuilder.DropTable(
                name: "Sozlesmeler",
                schema: "restoran");
        }
    }
}
