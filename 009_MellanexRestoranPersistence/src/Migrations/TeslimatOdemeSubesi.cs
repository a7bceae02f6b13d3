/*
 * Adds a required uuid SubeId column to TeslimatOdemeleri in the restoran schema, and drops it
 * again on rollback; the partial designer class supplies the target model this migration produces.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class TeslimatOdemeSubesi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows already in the table are filled with the given
            // default when it is added.
            migrationBuilder.AddColumn<Guid>(
                name: "SubeId",
                schema: "restoran",
                table: "TeslimatOdemeleri",
                type: "uuid",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back deletes the column together with every SubeId value stored in it.
            migrationBuilder.DropColumn(
                name: "SubeId",
                schema: "restoran",
                table: "TeslimatOdemeleri");
        }
    }
}
