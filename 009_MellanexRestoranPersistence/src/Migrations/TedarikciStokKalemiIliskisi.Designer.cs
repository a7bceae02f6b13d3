#pragma warning disable 219, 612, 618
#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class TedarikciStokKalemiIliskisi : Migration
    {
    }
}
