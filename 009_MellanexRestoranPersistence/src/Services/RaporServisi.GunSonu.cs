/*
 * Builds the end-of-day report for one cash session. It loads the session header, the session's
 * adisyons, the payment-type breakdown, the ikram items and the cari collections, one query at a
 * time on the shared _context. The opening amount, the payment rows and the cari collections go to
 * KasaBeklenenTutarHesaplayici, which returns the expected cash figures. Revenue totals and
 * per-module summaries are then built in memory from paid adisyons only.
 */
using System.Net;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Gün sonu raporunu üretir; beklenen kasa tutarı
/// <see cref="Domain.Hesaplamalar.KasaBeklenenTutarHesaplayici"/> üstünden hesaplanır.
/// </summary>
public partial class RaporServisi : IRaporServisi
{
    public async Task<MellanexResultDto<GunSonuRaporRes>> GunSonuRaporuGetirAsync(Guid kasaOturumId)
    {
        var sonuc = new MellanexResultDto<GunSonuRaporRes>();

        // The session is projected together with the names of the staff who opened and closed it.
        // A soft-deleted session is treated as missing, so it gets the NotFound result below.
        var oturum = await _context.KasaOturumlari
            .Where(w => w.Id == kasaOturumId && !w.RowIsDeleted)
            .Select(s => new
            {
                s.Id,
                s.Durum,
                AcanPersonelAdi = s.AcanPersonel.Ad + " " + s.AcanPersonel.Soyad,
                KapatanPersonelAdi = s.KapatanPersonel.Ad + " " + s.KapatanPersonel.Soyad,
                s.AcilisTarihi,
                s.KapanisTarihi,
                s.AcilisTutari,
                s.SayilanKapanisTutari
            })
            .FirstOrDefaultAsync();

        if (oturum == null)
            return sonuc.Set(HttpStatusCode.NotFound, "Kasa oturumu bulunamadı.");

        // Every non-deleted adisyon of the session is loaded, whatever its state, because the paid
        // totals and the cancelled count both come from this one list.
        var oturumAdisyonlari = await _context.Adisyonlar
            .Where(w => w.KasaOturumId == kasaOturumId && !w.RowIsDeleted)
            .Select(s => new { s.Durum, s.SatisTipi, s.AraToplam, s.IndirimTutari, s.KdvTutari, s.GenelToplam })
            .ToListAsync();

        // Only paid adisyons feed the revenue figures. For example, three Odendi, one Iptal and
        // one open adisyon give AdisyonSayisi 3 and IptalAdisyonSayisi 1, and the open one appears
        // in neither.
        var odenenAdisyonlar = oturumAdisyonlari.Where(w => w.Durum == AdisyonDurum.Odendi).ToList();

        // The filter limits payment rows to this session's adisyons. The same list drives the cash
        // calculation and is also returned unchanged as OdemeTipiKirilimi.
        var odemeTipleri = await OdemeKirilimiGetirAsync(w => w.Adisyon.KasaOturumId == kasaOturumId);

        // İkram edilen kalemlerin toplamı ayrı gösterilir; diğer toplamlar gibi yalnız silinmemiş,
        // ödenmiş adisyonların kalemleri sayılır.
        var ikramKalemleri = await _context.AdisyonKalemleri
            .Where(w => w.Adisyon.KasaOturumId == kasaOturumId && !w.RowIsDeleted && w.Durum == KalemDurum.Ikram
                && !w.Adisyon.RowIsDeleted && w.Adisyon.Durum == AdisyonDurum.Odendi)
            .Select(s => new { s.Adisyon.SatisTipi, s.SatirToplam })
            .ToListAsync();

        decimal ikramToplami = ikramKalemleri.Sum(s => s.SatirToplam);

        // Cari collections taken during the session are passed to the calculator separately from
        // the payment-type rows.
        var cariTahsilatlari = await CariTahsilatSatirlariGetirAsync(kasaOturumId);

        // Each payment-type row is reduced to its cash, cari and enters-register flags plus its
        // total, so the calculator sees only what it needs to split cash from non-cash.
        var kasaHesabi = KasaBeklenenTutarHesaplayici.Hesapla(
            oturum.AcilisTutari,
            odemeTipleri.Select(s => new KasaTahsilatSatiri(s.NakitMi, s.CariMi, s.KasayaGirer, s.ToplamTutar)),
            cariTahsilatlari);

        // This local function reuses the already loaded paid adisyons and ikram items, so building
        // the module summaries sends no further queries to the database.
        GunSonuModulOzetRes ModulOzetiHesapla(RaporModulu modul)
        {
            var liste = odenenAdisyonlar.Where(w => ModuleUygunMu(w.SatisTipi, modul)).ToList();
            return new GunSonuModulOzetRes
            {
                Modul = modul, AdisyonSayisi = liste.Count, AraToplam = liste.Sum(s => s.AraToplam), IndirimToplami = liste.Sum(s => s.IndirimTutari),
                IkramToplami = ikramKalemleri.Where(w => ModuleUygunMu(w.SatisTipi, modul)).Sum(s => s.SatirToplam),
                KdvToplami = liste.Sum(s => s.KdvTutari), NetCiro = liste.Sum(s => s.GenelToplam)
            };
        }

        // The top-level ikram total counts every paid ikram item, while each module summary counts
        // only the items whose sales type matches that module.
        sonuc.Result = new GunSonuRaporRes
        {
            KasaOturumId = oturum.Id,
            Durum = oturum.Durum,
            AcanPersonelAdi = oturum.AcanPersonelAdi,
            KapatanPersonelAdi = oturum.KapatanPersonelAdi,
            AcilisTarihi = oturum.AcilisTarihi,
            KapanisTarihi = oturum.KapanisTarihi,
            AcilisTutari = oturum.AcilisTutari,
            SayilanKapanisTutari = oturum.SayilanKapanisTutari,
            AdisyonSayisi = odenenAdisyonlar.Count,
            IptalAdisyonSayisi = oturumAdisyonlari.Count(c => c.Durum == AdisyonDurum.Iptal),
            ToplamAraToplam = odenenAdisyonlar.Sum(s => s.AraToplam),
            ToplamIndirim = odenenAdisyonlar.Sum(s => s.IndirimTutari),
            IkramToplami = ikramToplami,
            ToplamKdv = odenenAdisyonlar.Sum(s => s.KdvTutari),
            ToplamCiro = odenenAdisyonlar.Sum(s => s.GenelToplam),
            NakitToplam = kasaHesabi.NakitTahsilat,
            NakitDisiToplam = kasaHesabi.NakitDisiTahsilat,
            CariToplam = kasaHesabi.CariAlacak,
            KasayaGirmeyenToplam = kasaHesabi.KasayaGirmeyenTahsilat,
            CariTahsilatiNakit = kasaHesabi.NakitCariTahsilati,
            BeklenenKasaTutari = kasaHesabi.BeklenenKasaTutari,
            ModulOzetleri = Enum.GetValues<RaporModulu>().Select(ModulOzetiHesapla).ToList(),
            KasaFarki = oturum.SayilanKapanisTutari.HasValue
                ? KasaBeklenenTutarHesaplayici.KasaFarkiHesapla(oturum.SayilanKapanisTutari.Value, kasaHesabi.BeklenenKasaTutari)
                : null,
            OdemeTipiKirilimi = odemeTipleri
        };

        return sonuc;
    }
}
