using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    public partial class ServisFisiModulu : Migration
    {
    }
}
