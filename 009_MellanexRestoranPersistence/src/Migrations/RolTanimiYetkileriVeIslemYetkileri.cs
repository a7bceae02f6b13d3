/*
 * An EF Core migration for PostgreSQL in the "restoran" schema that links role permission rows to
 * role definitions. Up drops the unique index on Rol and YetkiKodu, adds a nullable RolTanimiId
 * column to RolYetkileri and a nullable Moduller column to RolTanimlari, then builds a wider
 * unique index, a lookup index and a cascading foreign key. Down undoes these steps in reverse and
 * restores the old two-column unique index.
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
    [Migration("20260916001030_RolTanimiYetkileriVeIslemYetkileri")]
    public partial class RolTanimiYetkileriVeIslemYetkileri : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old index has to go first, because it would reject the same Rol and YetkiKodu
            // pair under two different role definitions.
            migrationBuilder.DropIndex(
                name: "IX_RolYetkileri_Rol_YetkiKodu",
                table: "RolYetkileri",
                schema: "restoran");

            // Nullable, so existing permission rows stay valid without a role definition.
            migrationBuilder.AddColumn<Guid>(
                name: "RolTanimiId",
                table: "RolYetkileri",
                type: "uuid",
                schema: "restoran",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Moduller",
                table: "RolTanimlari",
                type: "character varying(400)",
                maxLength: 400,
                schema: "restoran",
                nullable: true);

            // PostgreSQL treats NULLs as distinct in a unique index, so rows with a null
            // RolTanimiId are not held unique on Rol and YetkiKodu here.
            migrationBuilder.CreateIndex(
                name: "IX_RolYetkileri_Rol_RolTanimiId_YetkiKodu",
                table: "RolYetkileri",
                columns: new[] { "Rol", "RolTanimiId", "YetkiKodu" },
                schema: "restoran",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_RolYetkileri_RolTanimiId",
                table: "RolYetkileri",
                column: "RolTanimiId",
                schema: "restoran");

            // Deleting a RolTanimlari row also deletes its RolYetkileri rows, while rows with a
            // null RolTanimiId are not affected.
            migrationBuilder.AddForeignKey(
                name: "FK_RolYetkileri_RolTanimlari_RolTanimiId",
                table: "RolYetkileri",
                column: "RolTanimiId",
                principalTable: "RolTanimlari",
                schema: "restoran",
                principalSchema: "restoran",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign key is removed first because it depends on the RolTanimiId column.
            migrationBuilder.DropForeignKey(
                name: "FK_RolYetkileri_RolTanimlari_RolTanimiId",
                table: "RolYetkileri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_RolYetkileri_Rol_RolTanimiId_YetkiKodu",
                table: "RolYetkileri",
                schema: "restoran");

            migrationBuilder.DropIndex(
                name: "IX_RolYetkileri_RolTanimiId",
                table: "RolYetkileri",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "RolTanimiId",
                table: "RolYetkileri",
                schema: "restoran");

            migrationBuilder.DropColumn(
                name: "Moduller",
                table: "RolTanimlari",
                schema: "restoran");

            // This runs last, after RolTanimiId is gone. It fails if the remaining rows repeat a
            // Rol and YetkiKodu pair, which the wider index allowed.
            migrationBuilder.CreateIndex(
                name: "IX_RolYetkileri_Rol_YetkiKodu",
                table: "RolYetkileri",
                columns: new[] { "Rol", "YetkiKodu" },
                schema: "restoran",
                unique: true);
        }
    }
}
