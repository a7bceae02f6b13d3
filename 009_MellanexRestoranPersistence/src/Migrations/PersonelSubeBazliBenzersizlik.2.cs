#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

public partial class PersonelSubeBazliBenzersizlik : Migration
{
}
