#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

[DbContext(typeof(RestoranDbContext))]
[Migration("20261112135523_PersonelSubeBazliBenzersizlik")]
public partial class PersonelSubeBazliBenzersizlik : Migration
{
}
