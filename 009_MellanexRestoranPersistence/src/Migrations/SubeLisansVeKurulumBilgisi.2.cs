using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

[DbContext(typeof(RestoranDbContext))]
[Migration("20260829022734_SubeLisansVeKurulumBilgisi")]
public partial class SubeLisansVeKurulumBilgisi : Migration
{
}
