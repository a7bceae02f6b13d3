#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpCekSenet : Migration
    {
    }
}
