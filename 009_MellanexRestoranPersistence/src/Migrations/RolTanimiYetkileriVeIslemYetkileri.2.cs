using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations;

[DbContext(typeof(RestoranDbContext))]
[Migration("20260916001030_RolTanimiYetkileriVeIslemYetkileri")]
public partial class RolTanimiYetkileriVeIslemYetkileri : Migration
{
}
