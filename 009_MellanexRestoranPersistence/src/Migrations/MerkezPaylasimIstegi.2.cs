using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

[DbContext(typeof(RestoranDbContext))]
[Migration("20261102083859_MerkezPaylasimIstegi")]
public partial class MerkezPaylasimIstegi : Migration
{
}
