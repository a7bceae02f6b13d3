using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class ErpStokKalemDepoBazliIndeks : Migration
    {
    }
}
