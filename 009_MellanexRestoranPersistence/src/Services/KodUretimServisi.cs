using Microsoft.EntityFrameworkCore;
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Kodlar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Kapsamın kod şablonundan (ürün → kategori, personel → rol tanımı, cari → müşteri türü) sıradaki boş kodu üretir,
/// ör. önek "IC", ayraç "-", 4 basamak, sayaç 7 → IC-0007. Şablon yoksa null döner; çağıran kendi yoluna düşer.
/// </summary>
public class KodUretimServisi(RestoranDbContext context) : IKodUretimServisi
{
    public async Task<string> SonrakiKoduUretAsync(KodluVarlik varlik, Guid? kapsamId, Func<string, Task<bool>> kullanimdaMi)
    {
        if (kapsamId is not { } id) return null;
        MellanexBaseEntity? sablon = varlik switch
        {
            KodluVarlik.Urun => await context.UrunKategorileri.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.Id == id),
            KodluVarlik.Personel => await context.RolTanimlari.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.Id == id),
            KodluVarlik.Cari => await context.MusteriTurleri.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.Id == id),
            _ => null
        };
        if (sablon == null) return null;

        // Üç şablon varlığı aynı dört alanı taşır; alanlar adlarıyla okunur.
        var giris = context.Entry(sablon);
        var onek = (string?)giris.Property("KodOneki").CurrentValue;
        if (!KodUretici.SablonTanimliMi(onek)) return null;
        var ayrac = (string?)giris.Property("KodAyraci").CurrentValue ?? string.Empty;
        var basamak = (short)giris.Property("KodBasamak").CurrentValue!;
        var sayac = giris.Property("SonrakiKodDegeri");
        var deger = Math.Max(1, (int)sayac.CurrentValue!);

        // Kullanımdaki kodlar atlanır; sayaç verilen kodun bir sonrasında kalır.
        string kod;
        do kod = KodUretici.Uret(onek!, ayrac, basamak, deger++);
        while (await kullanimdaMi(kod));
        sayac.CurrentValue = deger;
        await context.SaveChangesAsync();
        return kod;
    }
}
