using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(Contexts.RestoranDbContext))]
    [Migration("20261003101333_RezervasyonDetaylari")]
    public partial class RezervasyonDetaylari : Migration
    {
    }
}
