/*
 * Checks, with raw SQL over the auth schema, whether a role exists and whether it is linked to
 * every known endpoint code in a list. Role names are matched against NormalizedName using the
 * upper-cased input.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Auth.Persistence.Contexts;

namespace Mellanex.Restoran.API.Yetkilendirme;

/// <summary>
/// Rolun varligini ve rolun verilen uc kodlarinin tumune bagli olup olmadigini auth semasi uzerinde SQL sorgulariyla denetler.
/// </summary>
public sealed class RolUcYetkiDurumu
{
    private readonly AuthDbContext _baglam;

    public RolUcYetkiDurumu(AuthDbContext baglam)
    {
        _baglam = baglam;
    }

    public async Task<bool> RolVarMiAsync(string rolAdi)
    {
        var sayi = await _baglam.Database
            .SqlQueryRaw<int>("select count(*)::int as \"Value\" from auth.\"AspNetRoles\" where \"NormalizedName\" = {0}", rolAdi.ToUpperInvariant())
            .FirstAsync();
        return sayi > 0;
    }

    public async Task<bool> GuncelMiAsync(string rolAdi, IReadOnlyCollection<string> kodlar)
    {
        var dizi = kodlar.Distinct().ToArray();
        // The cast to object passes the array as one query parameter instead of letting it become
        // the whole params argument list.
        var eklenecek = await _baglam.Database
            .SqlQueryRaw<int>("select count(distinct \"Code\")::int as \"Value\" from auth.\"Endpoints\" where \"Code\" = any({0})", (object)dizi)
            .FirstAsync();
        var mevcutlu = await _baglam.Database
            .SqlQueryRaw<int>("select count(distinct e.\"Code\")::int as \"Value\" from auth.\"AppRoleEndpoint\" x join auth.\"AspNetRoles\" r on r.\"Id\" = x.\"RolesId\" join auth.\"Endpoints\" e on e.\"Id\" = x.\"EndpointsId\" where r.\"NormalizedName\" = {0} and e.\"Code\" = any({1})", rolAdi.ToUpperInvariant(), dizi)
            .FirstAsync();
        // Codes missing from Endpoints are ignored; for codes A, B, C where only A and B exist and
        // only A is linked, the counts are 2 and 1, giving false; an empty list gives 0 and false.
        return eklenecek > 0 && mevcutlu >= eklenecek;
    }
}
