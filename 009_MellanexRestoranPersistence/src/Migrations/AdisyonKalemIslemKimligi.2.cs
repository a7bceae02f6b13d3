using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261107075605_AdisyonKalemIslemKimligi")]
    public partial class AdisyonKalemIslemKimligi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
