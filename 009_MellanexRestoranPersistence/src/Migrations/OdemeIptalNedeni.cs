/*
 * Adds an optional IptalNedeni column of up to 255 characters to restoran.Odemeler, and drops it
 * again when the migration is rolled back.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

/// <inheritdoc />
public partial class OdemeIptalNedeni : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Nullable, so existing payment rows stay valid with NULL and no default value is needed.
        migrationBuilder.AddColumn<string>(
            name: "IptalNedeni",
            schema: "restoran",
            table: "Odemeler",
            type: "character varying(255)",
            maxLength: 255,
            nullable: true);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Rolling back deletes every value already stored in this column.
        migrationBuilder.DropColumn(
            name: "IptalNedeni",
            schema: "restoran",
            table: "Odemeler");
    }
}
