/*
 * Links suppliers to an optional current-account record in PostgreSQL. Up adds a nullable uuid
 * column CariId to restoran.Tedarikciler, indexes it, and points it at restoran.Cariler.Id. Down
 * removes the same objects in the reverse order.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261027103118_ErpTedarikciCari")]
    public partial class ErpTedarikciCari : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing supplier rows stay valid and need no default
            // value.
            migrationBuilder.AddColumn<Guid>(
                name: "CariId",
                schema: "restoran",
                table: "Tedarikciler",
                type: "uuid",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_Tedarikciler_CariId",
                schema: "restoran",
                table: "Tedarikciler",
                column: "CariId");

            // Restrict makes deleting a Cariler row fail while any supplier still references it,
            // instead of cascading or clearing CariId.
            migrationBuilder.AddForeignKey(
                name: "FK_Tedarikciler_Cariler_CariId",
                schema: "restoran",
                table: "Tedarikciler",
                column: "CariId",
                principalSchema: "restoran",
                principalTable: "Cariler",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Steps run opposite to Up: the foreign key goes first, then the index, then the
            // column both depend on.
            migrationBuilder.DropForeignKey(
                name: "FK_Tedarikciler_Cariler_CariId",
                schema: "restoran",
                table: "Tedarikciler");

            migrationBuilder.DropIndex(
                name: "IX_Tedarikciler_CariId",
                schema: "restoran",
                table: "Tedarikciler");

            // Any stored CariId values are lost here, and running Up again brings them back as
            // null.
            migrationBuilder.DropColumn(
                name: "CariId",
                schema: "restoran",
                table: "Tedarikciler");
        }
    }
}
