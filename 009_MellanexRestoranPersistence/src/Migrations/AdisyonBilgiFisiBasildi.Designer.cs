namespace Mellanex.Restoran.Persistence.Migrations;

using Microsoft.EntityFrameworkCore.Migrations;

public partial class AdisyonBilgiFisiBasildi : Migration
{
}
