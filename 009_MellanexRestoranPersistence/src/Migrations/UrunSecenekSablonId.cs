/*
 * Entity Framework Core migration that adds a nullable uuid column SecenekSablonId to the
 * restoran.Urunler table and removes it again on rollback.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// Adds SecenekSablonId to Urun.
    /// </summary>
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261028235249_UrunSecenekSablonId")]
    public partial class UrunSecenekSablonId : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows simply get null and need no default value; this step
            // creates no foreign key or index.
            migrationBuilder.AddColumn<Guid>(
                name: "SecenekSablonId",
                schema: "restoran",
                table: "Urunler",
                type: "uuid",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every value stored in it, so rolling back loses that
            // data.
            migrationBuilder.DropColumn(
                name: "SecenekSablonId",
                schema: "restoran",
                table: "Urunler");
        }
    }
}
