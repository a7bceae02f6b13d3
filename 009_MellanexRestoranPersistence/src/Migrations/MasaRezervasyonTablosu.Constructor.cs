/*
 * Gives this EF Core migration an explicit public parameterless constructor that adds no setup.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class MasaRezervasyonTablosu : Migration
    {
        public MasaRezervasyonTablosu()
        {
        }
    }
}
