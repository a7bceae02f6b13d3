using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    [DbContext(typeof(global::Mellanex.Restoran.Persistence.Contexts.RestoranDbContext))]
    [Migration("20261027151053_ErpStokKalemDepoBazliIndeks")]
    public partial class ErpStokKalemDepoBazliIndeks : Migration
    {
    }
}
