using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// HESAP_PLANI_TEKDUZEN — modules/muhasebe ModuleDefinition ile eşleşir (ERP'deki TB_'siz adı).
    /// </summary>
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261018225357_ErpHesapPlani")]
    public partial class ErpHesapPlani : Migration
    {
    }
}
