/*
 * Returns the id of a customer row in the auth schema, creating a single "MELLANEX" row when the
 * table is empty. It works through raw SQL on the AuthDbContext connection rather than through
 * entity sets.
 */
using Mellanex.Auth.Persistence.Contexts;
using Mellanex.Restoran.Application.Abstractions.Services;
using Microsoft.EntityFrameworkCore;

namespace Mellanex.Restoran.API.Yetkilendirme;

public sealed class AuthMusteriHazirlayici : IAuthMusteriHazirlayici
{
    private readonly Mellanex.Auth.Persistence.Contexts.AuthDbContext _baglam;

    public AuthMusteriHazirlayici(Mellanex.Auth.Persistence.Contexts.AuthDbContext baglam)
    {
        _baglam = baglam;
    }

    public async Task<Guid> VarsayilanMusteriIdGetirAsync()
    {
        // The schema and table names are double-quoted so that their case is kept.
        const string tablo = "auth.\"Customers\"";
        // The column is aliased "Value" because EF Core maps a scalar SqlQueryRaw result from a
        // column with that name.
        Guid? mevcut = await _baglam.Database
            .SqlQueryRaw<Guid?>($"select \"Id\" as \"Value\" from {tablo} limit 1")
            .FirstOrDefaultAsync();

        // A row whose Id is Guid.Empty counts as no customer, and a new row is inserted.
        if (mevcut.HasValue && mevcut.Value != Guid.Empty)
            return mevcut.Value;

        Guid yeniId = Guid.NewGuid();
        // The doubled braces produce literal {0}, {1} and {2}, which ExecuteSqlRawAsync sends as
        // parameters rather than splicing into the SQL text.
        await _baglam.Database.ExecuteSqlRawAsync(
            $"insert into {tablo} (\"Id\", \"Name\", \"RowCreatedDate\", \"RowIsActive\", \"RowIsDeleted\") values ({{0}}, {{1}}, {{2}}, true, false)",
            yeniId, "MELLANEX", DateTime.UtcNow);

        return yeniId;
    }
}
