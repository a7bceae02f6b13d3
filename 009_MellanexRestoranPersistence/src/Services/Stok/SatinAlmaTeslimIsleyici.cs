using System.Net;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar.Stok;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services.Stok;

/// <summary>
/// Satın alma siparişinin satırı satırına teslim alınmasını yürütür.
///
/// Her kalem teslim edildiği andaki alış fiyatıyla stoğa girer: hem hareket kaydı yazılır
/// hem ağırlıklı ortalama maliyet ile son fiyat aynı anda güncellenir. Sipariş miktarını
/// tolerans dışında aşan teslim reddedilir.
/// </summary>
public class SatinAlmaTeslimIsleyici
{
    private readonly RestoranDbContext _context;
    private readonly StokPartiYoneticisi _partiler;
    private string? _teslimNotu;

    public SatinAlmaTeslimIsleyici(RestoranDbContext context)
    {
        _context = context;
        _partiler = new StokPartiYoneticisi(context);
    }

    /// <summary>
    /// Returns null on success and a status with a message on the first failure. Lines before the
    /// failing one have already changed stock and order figures in the context, so a caller that
    /// gets an error must not save.
    /// </summary>
    public async Task<(HttpStatusCode Kod, string Mesaj)?> IsleAsync(
        SatinAlmaSiparisi siparis,
        SatinAlmaTeslimReq req,
        Guid personelId)
    {
        if (!SatinAlmaHesaplayici.TeslimAlinabilirMi(siparis.Durum))
            return (HttpStatusCode.Conflict,
                "Yalnız gönderilmiş ya da kısmen teslim alınmış sipariş teslim alınabilir.");

        // Sıfır miktarlı satır bir hata değil, "şimdi alınmıyor" demektir — sessizce atlanır.
        var satirlar = req.Satirlar.Where(w => w.Miktar > 0).ToList();
        if (satirlar.Count == 0)
            return (HttpStatusCode.BadRequest, "Teslim alınacak en az bir kalem girin.");

        // Kept in a field so every stock movement written in this call carries the same trimmed
        // note; the next call overwrites it.
        _teslimNotu = string.IsNullOrWhiteSpace(req.Not) ? null : req.Not.Trim();

        // Lines are handled in request order; the same order line sent twice is checked against
        // the amount already raised by the earlier entry.
        foreach (var istek in satirlar)
        {
            var hata = await SatiriIsleAsync(siparis, istek, personelId);
            if (hata != null) return hata;
        }

        // Tamamlanmışlık DURUMLA değil, gerçek adetle belirlenir.
        siparis.Durum = SatinAlmaHesaplayici.TeslimSonrasiDurum(
            siparis.Satirlar.Select(s => (s.Miktar, s.TeslimAlinanMiktar)));
        // Set on every successful delivery, including partial ones, so it marks the latest receipt
        // rather than completion.
        siparis.SonTeslimTarihi = DateTime.UtcNow;
        return null;
    }

    private async Task<(HttpStatusCode, string)?> SatiriIsleAsync(
        SatinAlmaSiparisi siparis, SatinAlmaTeslimSatiriReq istek, Guid personelId)
    {
        var satir = siparis.Satirlar.FirstOrDefault(w => w.Id == istek.SatirId);
        if (satir == null)
            return (HttpStatusCode.NotFound, "Sipariş satırı bulunamadı.");

        // The limit is computed from the ordered and already received amounts, so the tolerance
        // applies to the line's running total, not to this delivery alone.
        if (istek.Miktar > SatinAlmaHesaplayici.EnFazlaTeslim(satir.Miktar, satir.TeslimAlinanMiktar))
            return (HttpStatusCode.BadRequest,
                "Teslim alınan miktar sipariş miktarını tolerans dışında aşıyor.");

        // Query filters are bypassed, so deletion is excluded explicitly here.
        var kalem = await _context.StokKalemleri.IgnoreQueryFilters()
                        .FirstOrDefaultAsync(w => w.Id == satir.StokKalemId && !w.RowIsDeleted);
        if (kalem == null)
            return (HttpStatusCode.NotFound, "Stok kalemi bulunamadı.");

        // Parti takipli kalemde partisiz giriş yoktur. Aksi hâlde partiler toplamı ile ana
        // envanter eşitliği bozulur.
        var partiHatasi = PartiHatasi(kalem, istek);
        if (partiHatasi != null)
            return (HttpStatusCode.BadRequest, partiHatasi);

        // Hangi alış fiyatından alınırsa ortalamayı o etkiler.
        var fiyat = istek.BirimFiyat ?? satir.BirimFiyat;

        await GirisYazAsync(kalem, siparis, satir, istek, fiyat, personelId);

        satir.TeslimAlinanMiktar += istek.Miktar;
        // Each delivery's value is rounded on its own before being added, e.g. 3.333 × 1.50 =
        // 4.9995 gives 5.00; the total is a sum of rounded parts.
        satir.TeslimAlinanTutar  += decimal.Round(istek.Miktar * fiyat, 2);
        return null;
    }

    private async Task GirisYazAsync(
        StokKalem kalem, SatinAlmaSiparisi siparis, SatinAlmaSiparisSatiri satir,
        SatinAlmaTeslimSatiriReq istek, decimal fiyat, Guid personelId)
    {
        // Built before the quantity changes, so the movement's before and after amounts come from
        // the current stock.
        var hareket = Hareket(kalem, siparis, satir.Id, istek.Miktar, fiyat, personelId);
        if (_teslimNotu != null) hareket.Aciklama = hareket.Aciklama + " · " + _teslimNotu;

        // Maliyet SİPARİŞ miktarıyla değil, gerçekte girilecek miktarla hesaplanır.
        kalem.OrtalamaMaliyet = AgirlikliOrtalamaMaliyet.Hesapla(
            kalem.MevcutMiktar, kalem.OrtalamaMaliyet, istek.Miktar, fiyat);

        hareket.StokPartiId = await _partiler.GirisAsync(
            kalem, istek.Miktar, fiyat, istek.PartiNo, istek.SonKullanmaTarihi);

        // Son alış fiyatı, ortalama maliyet değiştiğinde aynı kesimle değişmelidir. Fiyat
        // sıfırsa eski fiyat korunur.
        if (fiyat > 0) kalem.SonAlisFiyati = fiyat;
        // Updated only after the cost and batch steps, which both rely on the pre-delivery
        // quantity.
        kalem.MevcutMiktar = hareket.SonrakiMiktar;
        // Bumped on every entry so concurrent edits to the same item can be detected.
        kalem.Versiyon++;

        await _context.StokHareketleri.AddAsync(hareket);
    }

    private static StokHareket Hareket(
        StokKalem kalem, SatinAlmaSiparisi siparis, Guid satirId,
        decimal miktar, decimal fiyat, Guid personelId) => new()
    {
        SubeId = kalem.SubeId,
        DepoId = kalem.DepoId,
        StokKalemId = kalem.Id,
        PersonelId = personelId,
        TedarikciId = siparis.TedarikciId,
        SatinAlmaSiparisSatiriId = satirId,
        HareketTipi = StokHareketTipi.Giris,
        Kaynak = StokHareketKaynak.Alim,
        Miktar = miktar,
        BirimFiyat = fiyat,
        OncekiMiktar = kalem.MevcutMiktar,
        SonrakiMiktar = kalem.MevcutMiktar + miktar,
        Aciklama = $"Satın alma siparişi {siparis.SiparisNo} ile teslim alındı",
    };

    /// <summary>
    /// Parti takipli kalemde partisiz ya da son kullanma tarihi geçmiş bir teslimat kabul edilmez.
    /// </summary>
    private static string? PartiHatasi(StokKalem kalem, SatinAlmaTeslimSatiriReq istek)
    {
        if (!kalem.PartiTakipli)
        {
            // Takip dışı kalemde parti istenmez.
            return null;
        }

        if (string.IsNullOrWhiteSpace(istek.PartiNo))
            return "Parti takipli kalemde giriş için parti numarası zorunludur.";

        // Compared by calendar day in UTC, so an expiry of today is accepted. A missing expiry
        // date passes.
        if (istek.SonKullanmaTarihi != null && istek.SonKullanmaTarihi.Value.Date < DateTime.UtcNow.Date)
            return "Son kullanma tarihi geçmiş bir parti girilemez.";

        return null;
    }
}
