/*
 * Builds the purchase-order response in two steps. Siparis is an EF projection that reads the
 * stored header fields and the non-deleted lines in one query. Tamamla then fills in the computed
 * line totals, remaining quantities, received value, delivery percentage and delay days in memory.
 */
using System.Linq.Expressions;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar.Stok;

namespace Mellanex.Restoran.Persistence.Services.Stok;

/// <summary>Satın alma siparişinin sorguda seçilen alanları; hesaplanan alanları Tamamla doldurur.</summary>
internal static class SatinAlmaDtoSecimi
{
    /// <summary>
    /// Returns a fresh expression on each call. Supplier, warehouse and creator names come from
    /// navigation joins.
    /// </summary>
    public static Expression<Func<SatinAlmaSiparisi, SatinAlmaSiparisiRes>> Siparis() => s => new SatinAlmaSiparisiRes
    {
        Id = s.Id, SubeId = s.SubeId, SiparisNo = s.SiparisNo, TedarikciId = s.TedarikciId, TedarikciAdi = s.Tedarikci.Ad,
        DepoId = s.DepoId, DepoAdi = s.Depo.Ad, OlusturanAdi = s.OlusturanPersonel.Ad + " " + s.OlusturanPersonel.Soyad, Durum = s.Durum,
        SiparisTarihi = s.SiparisTarihi, BeklenenTeslimTarihi = s.BeklenenTeslimTarihi, GonderimTarihi = s.GonderimTarihi,
        SonTeslimTarihi = s.SonTeslimTarihi, KapanisTarihi = s.KapanisTarihi, ToplamTutar = s.ToplamTutar, Aciklama = s.Aciklama, KapanisNedeni = s.KapanisNedeni,
        Satirlar = s.Satirlar.Where(w => !w.RowIsDeleted).Select(k => new SatinAlmaSatiriRes
        {
            Id = k.Id, StokKalemId = k.StokKalemId, StokKalemAdi = k.StokKalem.Ad, Barkod = k.StokKalem.Barkod, Birim = k.StokKalem.Birim,
            PartiTakipli = k.StokKalem.PartiTakipli, Miktar = k.Miktar, BirimFiyat = k.BirimFiyat, TeslimAlinanMiktar = k.TeslimAlinanMiktar,
            TeslimAlinanTutar = k.TeslimAlinanTutar, SonAlisFiyati = k.StokKalem.SonAlisFiyati
        }).ToList()
    };

    public static SatinAlmaSiparisiRes Tamamla(SatinAlmaSiparisiRes res, DateTime simdi)
    {
        foreach (var satir in res.Satirlar)
        {
            // decimal.Round rounds midpoints to even by default, so 2.125 becomes 2.12.
            satir.SatirToplam = decimal.Round(satir.Miktar * satir.BirimFiyat, 2);
            satir.KalanMiktar = SatinAlmaHesaplayici.Kalan(satir.Miktar, satir.TeslimAlinanMiktar);
        }
        // The received value is the sum of the line-level received amounts, not of quantity times
        // price.
        res.TeslimAlinanTutar = res.Satirlar.Sum(s => s.TeslimAlinanTutar);
        // Receiving 250 of 1000 gives 25.0. A zero total gives 0, which avoids dividing by zero.
        res.TeslimOrani = res.ToplamTutar > 0 ? Math.Round(res.TeslimAlinanTutar * 100m / res.ToplamTutar, 1) : 0;
        res.GecikmeGunu = SatinAlmaHesaplayici.GecikmeGunu(res.BeklenenTeslimTarihi, res.Durum, simdi);
        return res;
    }
}
