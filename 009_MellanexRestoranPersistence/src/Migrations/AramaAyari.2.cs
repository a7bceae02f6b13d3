using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261017021848_AramaAyari")]
    public partial class AramaAyari : Migration
    {
    }
}
