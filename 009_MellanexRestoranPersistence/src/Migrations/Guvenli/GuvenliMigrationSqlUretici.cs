using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure.Internal;
using Npgsql.EntityFrameworkCore.PostgreSQL.Migrations;

namespace Mellanex.Restoran.Persistence.Migrations.Guvenli;

/// <summary>
/// Ekleme ve silme yonlu migration komutlarini tekrar calistirilabilir hale getirir:
/// nesne zaten varsa ya da zaten yoksa hata atlanir. Tekil indeks eklenmeden once
/// cift kayitlar temizlenir.
/// </summary>
public sealed class GuvenliMigrationSqlUretici : NpgsqlMigrationsSqlGenerator
{
    public GuvenliMigrationSqlUretici(MigrationsSqlGeneratorDependencies bagimliliklar,
        INpgsqlSingletonOptions secenekler) : base(bagimliliklar, secenekler)
    {
    }

    protected override void Generate(MigrationOperation operation, IModel model,
        MigrationCommandListBuilder builder)
    {
        // Operations without a direction are passed straight through with no cleanup and no
        // wrapping.
        var tur = GuvenliIslemTuru.Coz(operation);
        if (tur == null)
        {
            base.Generate(operation, model, builder);
            return;
        }

        // The duplicate cleanup runs as its own command before the index command, so rows that
        // would break a unique index are gone first.
        var temizlik = TekilKayitTemizleyici.Uret(operation, Dependencies.SqlGenerationHelper);
        if (temizlik != null)
        {
            builder.Append(temizlik).EndCommand();
        }

        // The base output goes into a separate builder so each command can be wrapped one at a
        // time.
        var uretilen = new MigrationCommandListBuilder(Dependencies);
        base.Generate(operation, model, uretilen);
        foreach (var komut in uretilen.GetCommandList())
        {
            // The transaction-suppression flag of each command is kept, so commands the provider
            // runs outside a transaction still do.
            // Such commands are appended unwrapped, since they cannot run inside a DO block.
            builder.Append(komut.TransactionSuppressed
                    ? komut.CommandText
                    : GuvenliIslemTuru.Sar(komut.CommandText, tur.Value))
                .EndCommand(komut.TransactionSuppressed);
        }
    }
}
