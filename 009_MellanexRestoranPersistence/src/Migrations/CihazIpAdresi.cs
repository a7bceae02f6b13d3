/*
 * Adds a nullable IpAdresi text column to the restoran.Cihazlar table in Up and drops it in Down,
 * so applying and reverting this migration leave the schema as it was.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class CihazIpAdresi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows get NULL without a default; 45 characters fits the
            // longest textual IPv6 form, such as an IPv4-mapped address.
            migrationBuilder.AddColumn<string>(
                name: "IpAdresi",
                schema: "restoran",
                table: "Cihazlar",
                type: "character varying(45)",
                maxLength: 45,
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any addresses already stored in it.
            migrationBuilder.DropColumn(
                name: "IpAdresi",
                schema: "restoran",
                table: "Cihazlar");
        }
    }
}
