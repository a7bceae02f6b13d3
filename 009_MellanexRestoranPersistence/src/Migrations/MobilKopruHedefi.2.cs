/*
 * Ties an empty EF Core migration to the restaurant database context, so applying or reverting it
 * only updates the applied-migration history.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// Migration: Restoran modülü entity değişikliği yok.
    /// </summary>
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261114181621_MobilKopruHedefi")]
    public partial class MobilKopruHedefi : Migration
    {
        /// <summary>
        /// Runs no operations, so the schema stays as the previous migration left it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Also empty, so rolling back changes no tables.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
