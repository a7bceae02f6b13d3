namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ErpTicariStok : global::Microsoft.EntityFrameworkCore.Migrations.Migration
    {
    }
}
