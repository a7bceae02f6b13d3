/*
 * Creates, through EF Core migrations, a table in the "restoran" schema that stores token strings
 * per staff member, each row tied to a row in Personeller. Up builds the table with its primary
 * key, a cascading foreign key and three indexes. Down undoes it by dropping the table.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261111074713_PersonelCihazJetonlari")]
    public partial class PersonelCihazJetonlari : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Timestamp columns use "timestamp without time zone", so PostgreSQL stores the
            // DateTime values without any offset. Jeton is limited to 512 characters and may not
            // be null.
            migrationBuilder.CreateTable(
                name: "PersonelCihazJetonlari",
                schema: "restoran",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    PersonelId = table.Column<Guid>(type: "uuid", nullable: false),
                    Jeton = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: false),
                    SonKayitTarihi = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowCreatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    RowUpdatedDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    RowIsActive = table.Column<bool>(type: "boolean", nullable: false),
                    RowIsDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PersonelCihazJetonlari", x => x.Id);
                    // With cascade delete, removing a Personeller row also deletes every token row
                    // that points to it.
                    table.ForeignKey(
                        name: "FK_PersonelCihazJetonlari_Personeller_PersonelId",
                        column: x => x.PersonelId,
                        principalSchema: "restoran",
                        principalTable: "Personeller",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Because this index is unique, a given Jeton string can belong to only one row across
            // all staff, and inserting a duplicate fails.
            migrationBuilder.CreateIndex(
                name: "IX_PersonelCihazJetonlari_Jeton",
                schema: "restoran",
                table: "PersonelCihazJetonlari",
                column: "Jeton",
                unique: true);

            // This index is not unique, so one staff member may own several token rows. It speeds
            // up lookups by PersonelId.
            migrationBuilder.CreateIndex(
                name: "IX_PersonelCihazJetonlari_PersonelId",
                schema: "restoran",
                table: "PersonelCihazJetonlari",
                column: "PersonelId");

            // The composite index keys on RowIsActive first and then RowIsDeleted, which suits
            // queries that filter on both flags.
            migrationBuilder.CreateIndex(
                name: "IX_PersonelCihazJetonlari_RowIsActive_RowIsDeleted",
                schema: "restoran",
                table: "PersonelCihazJetonlari",
                columns: new[] { "RowIsActive", "RowIsDeleted" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its indexes and foreign key, so no separate drops
            // are needed. All stored tokens are lost.
            migrationBuilder.DropTable(
                name: "PersonelCihazJetonlari",
                schema: "restoran");
        }
    }
}
