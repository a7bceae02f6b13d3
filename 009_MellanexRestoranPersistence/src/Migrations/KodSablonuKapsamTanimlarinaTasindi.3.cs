using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

/// <inheritdoc />
[DbContext(typeof(RestoranDbContext))]
[Migration("20260915233545_KodSablonuKapsamTanimlarinaTasindi")]
public partial class KodSablonuKapsamTanimlarinaTasindi : Migration
{
}
