/*
 * Tracks stock batches by expiry date: it loads batches that still have quantity, an expiry date
 * and an undeleted item, grades each with SktDegerlendirici against today's UTC date, and reports
 * counts plus a sorted list. Moving a batch to another location goes through HedefPartiAsync,
 * which relocates, splits or merges rows in the shared RestoranDbContext before each save. This
 * happens both on request and in the scan that quarantines expired batches. The scan then
 * publishes a stock event and notifies staff roles, and a separate method reads GS1 labels and
 * matches the item by barcode.
 */
using System.Net;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Bildirim;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Stok;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar.Stok;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services.Stok;

public class SktTakipServisi : ISktTakipServisi
{
    private readonly RestoranDbContext context;
    private readonly IOlayYayinServisi olayYayinServisi;
    private readonly IPersonelBildirimServisi bildirimServisi;

    private static readonly PersonelRol[] BildirilecekRoller =
    {
        PersonelRol.Yonetici,
        PersonelRol.Yonetici,
        PersonelRol.Mutfak
    };

    public SktTakipServisi(RestoranDbContext context, IOlayYayinServisi olayYayinServisi, IPersonelBildirimServisi bildirimServisi)
    {
        this.context = context;
        this.olayYayinServisi = olayYayinServisi;
        this.bildirimServisi = bildirimServisi;
    }

    public async Task<MellanexResultDto<SktTakibiRes>> TakipAsync(bool tumunuGoster)
    {
        // One UTC date is used for every batch, so a single call grades all of them against the
        // same day.
        var bugun = DateTime.UtcNow.Date;
        var tum = (await PartileriOkuAsync()).Select(p => Kayit(p, bugun)).ToList();
        // Counts below always cover every loaded batch. Only the list is filtered, and it keeps
        // quarantined stock visible even when its date is still fine.
        var gosterilen = tumunuGoster
            ? tum
            : tum.Where(k => k.Seviye != SktSeviyesi.Normal || k.Konum == StokKonumu.Karantina).ToList();

        return new MellanexResultDto<SktTakibiRes>
        {
            Result = new SktTakibiRes
            {
                Gecti = tum.Count(k => k.Seviye == SktSeviyesi.Gecti),
                Kritik = tum.Count(k => k.Seviye == SktSeviyesi.Kritik),
                Yaklasiyor = tum.Count(k => k.Seviye == SktSeviyesi.Yaklasiyor),
                Karantinada = tum.Count(k => k.Konum == StokKonumu.Karantina),
                Rafta = tum.Count(k => k.Konum == StokKonumu.Raf),
                Kayitlar = gosterilen
                    .OrderByDescending(o => o.Seviye)
                    .ThenBy(o => o.SonKullanmaTarihi ?? DateTime.MaxValue)
                    .ThenBy(o => o.StokKalemAdi)
                    .ToList()
            }
        };
    }

    public async Task<MellanexResultDto<SktKaydiRes>> KonumDegistirAsync(Guid partiId, PartiKonumReq req)
    {
        var sonuc = new MellanexResultDto<SktKaydiRes>();
        var parti = await context.StokPartileri.Include(i => i.StokKalem)
            .FirstOrDefaultAsync(w => w.Id == partiId && !w.RowIsDeleted);
        if (parti is null)
        {
            return sonuc.Set(HttpStatusCode.NotFound, "Parti bulunamadı.");
        }

        // Without Miktar the whole remaining quantity moves. With KalanMiktar 10, Miktar 4 is
        // accepted, while 0 or 11 is rejected.
        var tasinacak = req.Miktar ?? parti.KalanMiktar;
        if (tasinacak <= 0 || tasinacak > parti.KalanMiktar)
        {
            return sonuc.Set(HttpStatusCode.BadRequest, "Taşınacak miktar partideki miktardan büyük olamaz.");
        }

        // The returned row may be the batch itself, a merged sibling or a new split row without a
        // location, which is why Konum is set here. If the location is unchanged, no quantity
        // moves and only a non-blank RafKodu can change.
        var hedef = await HedefPartiAsync(parti, req.Konum, tasinacak);
        hedef.Konum = req.Konum;
        hedef.RafKodu = string.IsNullOrWhiteSpace(req.RafKodu) ? hedef.RafKodu : req.RafKodu.Trim();
        // This one save persists the source decrement together with the sibling increment or the
        // added split row.
        await context.SaveChangesAsync();
        await olayYayinServisi.YayinlaAsync(
            OlayKanal.Stok,
            nameof(StokParti),
            hedef.Id,
            "PartiKonumuDegisti",
            new { PartiId = hedef.Id, StokKalemId = hedef.StokKalemId, Konum = hedef.Konum });
        sonuc.Result = Kayit(hedef, DateTime.UtcNow.Date);
        return sonuc;
    }

    public async Task<int> UyarilariTaraAsync(CancellationToken jeton)
    {
        context.TumSubeleriGoster = true;
        var bugun = DateTime.UtcNow.Date;
        var partiler = await PartileriOkuAsync();
        // Expired batches already in quarantine are left out, so repeated scans neither move nor
        // report them again. Critical batches are reported wherever they sit.
        var gecenler = partiler.Where(p => Seviye(p, bugun) == SktSeviyesi.Gecti && p.Konum != StokKonumu.Karantina).ToList();
        var bildirilecek = gecenler.Concat(partiler.Where(p => Seviye(p, bugun) == SktSeviyesi.Kritik)).ToList();
        // A count of zero ends the scan before any save, event or notification.
        var acil = bildirilecek.Count;
        if (acil == 0)
        {
            return 0;
        }

        // The summary names at most StokSabitleri.SktBildirimPartiSayisi batches as "name (batch
        // number)".
        var ozet = string.Join(", ", bildirilecek.Take(StokSabitleri.SktBildirimPartiSayisi).Select(p => p.StokKalem?.Ad + " (" + p.PartiNo + ")"));
        // Each expired batch moves whole and is saved one at a time with the caller's token.
        foreach (var parti in gecenler)
        {
            await KarantinayaAlAsync(parti, jeton);
        }

        await olayYayinServisi.YayinlaAsync(OlayKanal.Stok, nameof(StokParti), Guid.Empty, "SktUyarisi", new { Adet = acil });
        await bildirimServisi.RolleriBilgilendirAsync(
            BildirilecekRoller,
            "Son kullanma tarihi uyarısı",
            $"{acil} partinin son kullanma tarihi geçti ya da yaklaştı: {ozet}",
            BildirimVerisi(gecenler, bildirilecek),
            jeton);
        return acil;
    }

    /// <summary>
    /// This is reached only with at least one batch to report, so index 0 exists. Expired batches
    /// come first, so whenever any exist, partiId points at one of them and seviye is Gecti.
    /// </summary>
    private static Dictionary<string, string> BildirimVerisi(List<StokParti> gecenler, List<StokParti> bildirilecek) =>
        new()
        {
            ["tip"] = "SktUyarisi",
            ["seviye"] = (gecenler.Count > 0 ? SktSeviyesi.Gecti : SktSeviyesi.Kritik).ToString(),
            ["partiId"] = bildirilecek[0].Id.ToString()
        };

    private async Task KarantinayaAlAsync(StokParti parti, CancellationToken jeton)
    {
        // Moving the full remainder relabels the batch itself when no sibling exists. With a
        // sibling, the quantity merges into it and the source drops to zero, which
        // PartileriOkuAsync then skips.
        var hedef = await HedefPartiAsync(parti, StokKonumu.Karantina, parti.KalanMiktar);
        hedef.Konum = StokKonumu.Karantina;
        await context.SaveChangesAsync(jeton);
    }

    public async Task<MellanexResultDto<Gs1EtiketRes>> Gs1CozAsync(string kod)
    {
        var sonuc = new MellanexResultDto<Gs1EtiketRes>();
        var cozumlenen = Gs1Cozumleyici.Coz(kod);
        if (cozumlenen is null)
        {
            return sonuc.Set(HttpStatusCode.BadRequest, "Okunan kod GS1 parti etiketi değil.");
        }

        // Without barcode candidates no query runs. An unmatched label still succeeds, carrying
        // the parsed fields with a null item id and name.
        var adaylar = Gs1Cozumleyici.BarkodAdaylari(cozumlenen.Gtin);
        var kalem = adaylar.Length == 0
            ? null
            : await context.StokKalemleri
                .Where(w => !w.RowIsDeleted && w.Barkod != null && adaylar.Contains(w.Barkod))
                .Select(s => new { s.Id, s.Ad })
                .FirstOrDefaultAsync();
        sonuc.Result = new Gs1EtiketRes
        {
            Gtin = cozumlenen.Gtin,
            PartiNo = cozumlenen.PartiNo,
            SonKullanmaTarihi = cozumlenen.SonKullanmaTarihi,
            StokKalemId = kalem?.Id,
            StokKalemAdi = kalem?.Ad
        };
        return sonuc;
    }

    /// <summary>
    /// Because every returned batch has an expiry date and a live item, grading never works on a
    /// missing date from this list.
    /// </summary>
    private Task<List<StokParti>> PartileriOkuAsync() =>
        context.StokPartileri.Include(i => i.StokKalem)
            .Where(w => !w.RowIsDeleted && w.KalanMiktar > 0 && w.SonKullanmaTarihi != null && w.StokKalem != null && !w.StokKalem.RowIsDeleted)
            .ToListAsync();

    /// <summary>
    /// Taşınan miktarı hedef konumdaki aynı parti numaralı kopyayla birleştirir; kopya yoksa ve
    /// miktarın tamamı taşınıyorsa partinin kendisi döner, değilse yeni bir kopya ayrılır.
    /// </summary>
    private async Task<StokParti> HedefPartiAsync(StokParti kaynak, StokKonumu konum, decimal miktar)
    {
        // The source is already at the target location, so nothing moves and quantities stay
        // untouched.
        if (kaynak.Konum == konum)
        {
            return kaynak;
        }

        // A sibling must share the item, batch number and target location, and must not be the
        // source row or deleted.
        var hedef = await context.StokPartileri.FirstOrDefaultAsync(w =>
            w.StokKalemId == kaynak.StokKalemId && w.PartiNo == kaynak.PartiNo && w.Konum == konum && w.Id != kaynak.Id && !w.RowIsDeleted);
        if (hedef is null && miktar == kaynak.KalanMiktar)
        {
            return kaynak;
        }

        if (hedef is null)
        {
            return await BolAsync(kaynak, miktar);
        }

        // With a source of 10 and a sibling of 3, moving 4 leaves the source at 6 and the sibling
        // at 7, and the sibling's GirisMiktari also grows by 4.
        kaynak.KalanMiktar -= miktar;
        hedef.GirisMiktari += miktar;
        hedef.KalanMiktar += miktar;
        return hedef;
    }

    /// <summary>
    /// Miktarı kaynaktan düşer ve aynı parti bilgileriyle yeni bir kopya açar.
    /// </summary>
    private async Task<StokParti> BolAsync(StokParti kaynak, decimal miktar)
    {
        kaynak.KalanMiktar -= miktar;
        // The copy carries over the item, batch number, expiry and unit cost but not RafKodu or
        // Konum, which callers set. The row is only added to the tracker and is written by the
        // caller's SaveChangesAsync.
        var yeni = new StokParti
        {
            SubeId = kaynak.SubeId,
            StokKalemId = kaynak.StokKalemId,
            StokKalem = kaynak.StokKalem,
            PartiNo = kaynak.PartiNo,
            SonKullanmaTarihi = kaynak.SonKullanmaTarihi,
            GirisMiktari = miktar,
            KalanMiktar = miktar,
            BirimMaliyet = kaynak.BirimMaliyet
        };
        await context.StokPartileri.AddAsync(yeni);
        return yeni;
    }

    /// <summary>
    /// An item without a warning day count is graded with 0 days.
    /// </summary>
    private static SktSeviyesi Seviye(StokParti parti, DateTime bugun) =>
        SktDegerlendirici.Seviye(parti.SonKullanmaTarihi, bugun, parti.StokKalem?.SktUyariGunu ?? 0);

    /// <summary>
    /// PartiMiktari reports the remaining quantity, not the entry quantity, and KalanGun and Seviye
    /// use the same date the caller passed in.
    /// </summary>
    private static SktKaydiRes Kayit(StokParti parti, DateTime bugun) => new()
    {
        PartiId = parti.Id,
        StokKalemId = parti.StokKalemId,
        StokKalemAdi = parti.StokKalem?.Ad ?? string.Empty,
        Birim = parti.StokKalem?.Birim ?? StokBirim.Adet,
        PartiNo = parti.PartiNo,
        SonKullanmaTarihi = parti.SonKullanmaTarihi,
        KalanGun = SktDegerlendirici.KalanGun(parti.SonKullanmaTarihi, bugun),
        Seviye = Seviye(parti, bugun),
        Konum = parti.Konum,
        RafKodu = parti.RafKodu,
        PartiMiktari = parti.KalanMiktar
    };
}
