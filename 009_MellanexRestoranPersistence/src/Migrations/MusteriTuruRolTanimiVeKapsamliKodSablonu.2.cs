namespace Mellanex.Restoran.Persistence.Migrations;

public partial class MusteriTuruRolTanimiVeKapsamliKodSablonu
    : Microsoft.EntityFrameworkCore.Migrations.Migration
{
}
