/*
 * Runs the delivery lifecycle on the shared RestoranDbContext. Deliveries are opened from package
 * tickets or marketplace orders, then assigned to a courier, either by hand or automatically by
 * the branch's strategy. A delivery moves from Bekliyor to Atandi to YolaCikti and ends as
 * TeslimEdildi, Basarisiz or Iptal, while the courier's own status (Pakette, Donuyor, Bosta) is
 * kept in step with its open deliveries. Each change is saved before an event is published on the
 * courier channel, and the courier release step counts open deliveries in the database, so it must
 * run after that save. Cash taken at the door is posted to the still-open ticket through
 * IAdisyonServisi, which is resolved from the service provider at call time.
 */
using System.Linq.Expressions;
using System.Net;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Bildirim;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Kurye operasyonları: paket adisyonundan/pazar yeri siparişinden teslimat açar, kuryeye (elle ya da şube ayarındaki
/// stratejiyle otomatik) atar, yol/teslim/başarısız/iptal akışını ve kuryenin durum/konumunu yürütür.
/// </summary>
public class KuryeServisi(RestoranDbContext context, IAktifSubeSaglayici aktifSube, IOlayYayinServisi olayYayinServisi,
    IPersonelBildirimServisi bildirimServisi, IServiceProvider saglayici) : IKuryeServisi
{
    /// <summary>Kuryenin üzerindeki (atanmış, henüz sonuçlanmamış) teslimatlar.</summary>
    private static readonly TeslimatDurumu[] AcikDurumlar = [TeslimatDurumu.Atandi, TeslimatDurumu.YolaCikti];

    /// <summary>
    /// EF translates this projection into SQL. AcikTeslimatSayisi counts only non-deleted
    /// deliveries in Atandi or YolaCikti, so finished or cancelled ones never count against a
    /// courier.
    /// </summary>
    private static readonly Expression<Func<Kurye, KuryeRes>> KuryeDto = k => new KuryeRes
    {
        Id = k.Id, PersonelId = k.PersonelId, Ad = k.Personel.Ad + " " + k.Personel.Soyad, AracTipi = k.AracTipi, PlakaNo = k.PlakaNo,
        Durum = k.Durum, EnCokEszamanliPaket = k.EnCokEszamanliPaket,
        AcikTeslimatSayisi = k.Teslimatlar.Count(t => !t.RowIsDeleted && AcikDurumlar.Contains(t.Durum)),
        SonEnlem = k.SonEnlem, SonBoylam = k.SonBoylam, SonKonumTarihi = k.SonKonumTarihi, TahminiDonusTarihi = k.TahminiDonusTarihi,
        ToplamTeslimatSayisi = k.ToplamTeslimatSayisi, Aktif = k.RowIsActive
    };

    /// <summary>
    /// TahsilEdilenToplam casts to decimal? so that an empty payment set sums to null and becomes
    /// 0. AdisyonaIslendiMi is true only if at least one non-deleted payment exists and every one
    /// of them has an AdisyonOdemeId. For example, two payments with one of them linked gives
    /// false, and no payments also gives false.
    /// </summary>
    private static readonly Expression<Func<Teslimat, TeslimatRes>> TeslimatDto = t => new TeslimatRes
    {
        Id = t.Id, TeslimatNo = t.TeslimatNo, Kaynak = t.Kaynak, Durum = t.Durum, AdisyonId = t.AdisyonId,
        AdisyonNo = t.Adisyon != null ? t.Adisyon.AdisyonNo : null, PazarYeriSiparisId = t.PazarYeriSiparisId, KuryeId = t.KuryeId,
        KuryeAdi = t.Kurye != null ? t.Kurye.Personel.Ad + " " + t.Kurye.Personel.Soyad : null,
        MusteriAdi = t.MusteriAdi ?? string.Empty, MusteriTelefon = t.MusteriTelefon, MusteriAdres = t.MusteriAdres, Enlem = t.Enlem, Boylam = t.Boylam,
        MesafeMetre = t.MesafeMetre, TahminiSureDk = t.TahminiSureDk, TahsilatTutari = t.TahsilatTutari, OnOdemeliMi = t.OnOdemeliMi,
        OdemeTipiId = t.OdemeTipiId, OdemeTipiAdi = t.OdemeTipi != null ? t.OdemeTipi.Ad : null,
        TahsilEdilenToplam = t.Odemeler.Where(o => !o.RowIsDeleted).Sum(o => (decimal?)o.Tutar) ?? 0,
        AdisyonaIslendiMi = t.Odemeler.Any(o => !o.RowIsDeleted) && t.Odemeler.Where(o => !o.RowIsDeleted).All(o => o.AdisyonOdemeId != null),
        Not = t.Not, BasarisizlikNedeni = t.BasarisizlikNedeni, OtomatikAtandiMi = t.OtomatikAtandiMi, OlusturmaTarihiUtc = t.OlusturmaTarihiUtc,
        AtamaTarihi = t.AtamaTarihi, YolaCikisTarihi = t.YolaCikisTarihi, TeslimTarihi = t.TeslimTarihi,
        Odemeler = t.Odemeler.Where(o => !o.RowIsDeleted).Select(o => new TeslimatOdemeRes
        {
            Id = o.Id, OdemeTipiId = o.OdemeTipiId, OdemeTipiAdi = o.OdemeTipi != null ? o.OdemeTipi.Ad : null,
            NakitMi = o.OdemeTipi != null && o.OdemeTipi.NakitMi, Tutar = o.Tutar, AdisyonaIslendiMi = o.AdisyonOdemeId != null
        }).ToList()
    };

    /// <summary>
    /// Lists non-deleted couriers ordered by first name, with each courier's open-delivery count
    /// computed in the query.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<KuryeRes>>> KuryeleriGetirAsync()
        => new() { Result = await context.Kuryeler.Where(w => !w.RowIsDeleted).OrderBy(o => o.Personel.Ad).Select(KuryeDto).ToListAsync() };

    public async Task<MellanexResultDto<KuryeRes>> DurumDegistirAsync(Guid kuryeId, KuryeDurumReq req)
    {
        // The lookup skips soft-deleted couriers, and a missing courier returns NotFound.
        var kurye = await KuryeBulAsync(kuryeId);
        if (kurye == null) return new MellanexResultDto<KuryeRes>().Set(HttpStatusCode.NotFound, HataMesajlari.KuryeBulunamadi);
        // Mesaiye giriş anı vardiya takibi için tutulur; boşa çıkan ya da mesaiyi bitiren kuryenin dönüş tahmini silinir.
        if (kurye.Durum == KuryeDurumu.MesaiDisi && req.Durum != KuryeDurumu.MesaiDisi) kurye.MesaiBaslangici = DateTime.UtcNow;
        if (req.Durum is KuryeDurumu.Bosta or KuryeDurumu.MesaiDisi) kurye.TahminiDonusTarihi = null;
        kurye.Durum = req.Durum;
        // The change is saved before the event is published, and the response is re-read through
        // the projection so that it carries the current open-delivery count.
        await context.SaveChangesAsync();
        await YayinlaAsync(AgregaTipleri.Kurye, kurye.Id, OlayTipleri.KuryeDurumuDegisti, new { kurye.Id, kurye.Durum });
        return await KuryeGetirAsync(kurye.Id);
    }

    /// <summary>
    /// Stores the courier's latest position and, if the branch keeps history, appends a history row
    /// and prunes old ones.
    /// </summary>
    public async Task<MellanexResultDto<KuryeRes>> KonumBildirAsync(Guid kuryeId, KuryeKonumReq req)
    {
        var kurye = await KuryeBulAsync(kuryeId);
        if (kurye == null) return new MellanexResultDto<KuryeRes>().Set(HttpStatusCode.NotFound, HataMesajlari.KuryeBulunamadi);
        // A single timestamp is shared by the courier's last-seen time and the history row, so the
        // two always match.
        var simdi = DateTime.UtcNow;
        (kurye.SonEnlem, kurye.SonBoylam, kurye.SonKonumDogrulugu, kurye.SonKonumTarihi) = (req.Enlem, req.Boylam, req.Dogruluk, simdi);
        // When the branch has no settings row, an unsaved default instance is used, so the call
        // does not fail.
        var ayar = await AyarBulAsync(kurye.SubeId) ?? new KuryeAyar();
        if (ayar.KonumGecmisiSaklansinMi)
        {
            context.KuryeKonumKayitlari.Add(new KuryeKonumKaydi
            {
                SubeId = kurye.SubeId, KuryeId = kurye.Id, TeslimatId = req.TeslimatId, Enlem = req.Enlem, Boylam = req.Boylam,
                Dogruluk = req.Dogruluk, HizKmS = req.HizKmS, KayitTarihiUtc = simdi
            });
            // The cutoff lies retention-days back from now. With 30 days, rows more than 30 days
            // older than this report are removed.
            var sinir = simdi.AddDays(-ayar.KonumGecmisiSaklamaGunu);
            // ExecuteDeleteAsync runs at once against the database, apart from the SaveChanges
            // below. The new row is not saved yet and is newer than the cutoff, so it is never
            // pruned.
            await context.KuryeKonumKayitlari.Where(w => w.KuryeId == kurye.Id && w.KayitTarihiUtc < sinir).ExecuteDeleteAsync();
        }
        await context.SaveChangesAsync();
        await YayinlaAsync(AgregaTipleri.Kurye, kurye.Id, OlayTipleri.KuryeKonumuGuncellendi,
            new { kurye.Id, kurye.SonEnlem, kurye.SonBoylam, kurye.SonKonumTarihi, req.TeslimatId });
        return await KuryeGetirAsync(kurye.Id);
    }

    /// <summary>
    /// The optional filters are combined with AND, and a null filter is ignored. Results are
    /// ordered newest first.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<TeslimatRes>>> TeslimatlariGetirAsync(TeslimatDurumu? durum, Guid? kuryeId, Guid? adisyonId)
    {
        var sorgu = context.Teslimatlar.Where(w => !w.RowIsDeleted);
        if (durum.HasValue) sorgu = sorgu.Where(w => w.Durum == durum.Value);
        if (kuryeId.HasValue) sorgu = sorgu.Where(w => w.KuryeId == kuryeId.Value);
        if (adisyonId.HasValue) sorgu = sorgu.Where(w => w.AdisyonId == adisyonId.Value);
        return new() { Result = await sorgu.OrderByDescending(o => o.OlusturmaTarihiUtc).Select(TeslimatDto).ToListAsync() };
    }

    /// <summary>
    /// Assigns a delivery by hand, or reassigns it to another courier before it leaves.
    /// </summary>
    public async Task<MellanexResultDto<TeslimatRes>> AtaAsync(Guid teslimatId, TeslimatAtamaReq req)
    {
        var status = new MellanexResultDto<TeslimatRes>();
        var teslimat = await TeslimatBulAsync(teslimatId);
        if (teslimat == null) return status.Set(HttpStatusCode.NotFound, HataMesajlari.TeslimatBulunamadi);
        // Only Bekliyor and Atandi are allowed, so a delivery already on the road or finished
        // cannot be reassigned.
        if (teslimat.Durum is not (TeslimatDurumu.Bekliyor or TeslimatDurumu.Atandi)) return status.Set(HttpStatusCode.Conflict, HataMesajlari.TeslimatDurumGecersiz);
        // A missing settings row counts as the module being off, because null is not true.
        if ((await AyarBulAsync(teslimat.SubeId))?.ModulAcikMi != true) return status.Set(HttpStatusCode.BadRequest, HataMesajlari.KuryeModuluKapali);
        var kurye = await KuryeBulAsync(req.KuryeId);
        // A passive courier is reported the same way as a missing one.
        if (kurye == null || !kurye.RowIsActive) return status.Set(HttpStatusCode.NotFound, HataMesajlari.KuryeBulunamadi);
        if (kurye.Durum == KuryeDurumu.MesaiDisi) return status.Set(HttpStatusCode.Conflict, HataMesajlari.KuryeMesaideDegil);
        // The delivery itself is excluded from the count, so reassigning it to the same courier
        // does not count it twice. With a limit of 2, this delivery plus one other gives a count
        // of 1, and the assignment passes. Only the courier's own limit is checked here, while
        // automatic assignment also caps by the branch setting.
        if (await AcikTeslimatSayisiAsync(kurye.Id, teslimat.Id) >= kurye.EnCokEszamanliPaket)
            return status.Set(HttpStatusCode.Conflict, HataMesajlari.KuryeKapasitesiDolu);

        // The previous courier is captured before Ata overwrites KuryeId.
        var eskiKuryeId = teslimat.KuryeId;
        Ata(teslimat, kurye, false);
        // Saving first lets the release step's database count leave this delivery out. The old
        // courier is released with yoldaydi false because the delivery had not left yet, so that
        // courier can only go to Bosta.
        await context.SaveChangesAsync();
        if (eskiKuryeId.HasValue && eskiKuryeId != kurye.Id) await KuryeyiSerbestBirakAsync(eskiKuryeId.Value, false);
        // The event and the courier's push notification are sent only after the assignment is
        // stored.
        await AtamaSonrasiAsync(teslimat, kurye);
        return await TeslimatGetirAsync(teslimat.Id);
    }

    /// <summary>
    /// Marks an assigned delivery as departed and sets the courier's expected return.
    /// </summary>
    public async Task<MellanexResultDto<TeslimatRes>> YolaCiktiAsync(Guid teslimatId)
    {
        var status = new MellanexResultDto<TeslimatRes>();
        var teslimat = await TeslimatBulAsync(teslimatId);
        if (teslimat == null) return status.Set(HttpStatusCode.NotFound, HataMesajlari.TeslimatBulunamadi);
        // A delivery without a courier cannot depart.
        if (teslimat.KuryeId == null) return status.Set(HttpStatusCode.Conflict, HataMesajlari.TeslimatKuryesiYok);
        if (teslimat.Durum != TeslimatDurumu.Atandi) return status.Set(HttpStatusCode.Conflict, HataMesajlari.TeslimatDurumGecersiz);

        var simdi = DateTime.UtcNow;
        teslimat.Durum = TeslimatDurumu.YolaCikti;
        teslimat.YolaCikisTarihi = simdi;
        // FirstAsync is used because KuryeId was checked above, so it throws if the courier row is
        // missing.
        var kurye = await context.Kuryeler.FirstAsync(w => w.Id == teslimat.KuryeId);
        kurye.Durum = KuryeDurumu.Pakette;
        // Gidiş-dönüş: tahmini yol süresinin iki katı.
        if (teslimat.TahminiSureDk.HasValue) kurye.TahminiDonusTarihi = simdi.AddMinutes(2 * teslimat.TahminiSureDk.Value);
        await context.SaveChangesAsync();
        await TeslimatOlayiAsync(teslimat, OlayTipleri.TeslimatYolaCikti);
        return await TeslimatGetirAsync(teslimat.Id);
    }

    /// <summary>
    /// Completes the delivery and validates and records the payments collected at the door.
    /// </summary>
    public async Task<MellanexResultDto<TeslimatRes>> TeslimEttiAsync(Guid teslimatId, TeslimatTeslimReq req)
    {
        var status = new MellanexResultDto<TeslimatRes>();
        var teslimat = await TeslimatBulAsync(teslimatId);
        if (teslimat == null) return status.Set(HttpStatusCode.NotFound, HataMesajlari.TeslimatBulunamadi);
        if (teslimat.KuryeId == null) return status.Set(HttpStatusCode.Conflict, HataMesajlari.TeslimatKuryesiYok);
        if (teslimat.Durum is not (TeslimatDurumu.Atandi or TeslimatDurumu.YolaCikti)) return status.Set(HttpStatusCode.Conflict, HataMesajlari.TeslimatDurumGecersiz);

        // Odemeler verilmediyse tek alanlı eski biçim tek satır sayılır.
        var satirlar = req.Odemeler?.ToList() is { Count: > 0 } liste ? liste
            : req.OdemeTipiId is { } tipId ? [new TeslimatOdemeReq { OdemeTipiId = tipId, Tutar = req.TahsilEdilenTutar ?? teslimat.TahsilatTutari }] : [];
        // A prepaid delivery accepts no payment lines at all.
        if (teslimat.OnOdemeliMi && satirlar.Count > 0) return status.Set(HttpStatusCode.BadRequest, HataMesajlari.TeslimatOnOdemeliOdemeAlinmaz);
        // An unpaid delivery with an amount to collect needs at least one line. A zero amount with
        // no lines is accepted.
        if (!teslimat.OnOdemeliMi && teslimat.TahsilatTutari > 0 && satirlar.Count == 0) return status.Set(HttpStatusCode.BadRequest, HataMesajlari.TeslimatOdemesiZorunlu);
        // At most four split-payment lines are accepted.
        if (satirlar.Count > 4) return status.Set(HttpStatusCode.BadRequest, HataMesajlari.TeslimatOdemeSatirSiniri);
        if (satirlar.Any(s => s.Tutar <= 0)) return status.Set(HttpStatusCode.BadRequest, HataMesajlari.TeslimatOdemeSatiriGecersiz);
        // The lines must add up exactly to the amount to collect. For 150, lines of 100 and 50
        // pass, while 100 and 40 fail.
        if (satirlar.Count > 0 && satirlar.Sum(s => s.Tutar) != teslimat.TahsilatTutari) return status.Set(HttpStatusCode.BadRequest, HataMesajlari.TeslimatOdemeToplamiUyusmuyor);
        var tipIdleri = satirlar.Select(s => s.OdemeTipiId).ToList();
        // The delivery is refused if any line uses an open-account payment type.
        if (await context.OdemeTipleri.AnyAsync(w => tipIdleri.Contains(w.Id) && w.CariMi)) return status.Set(HttpStatusCode.BadRequest, HataMesajlari.TeslimatOdemeCariKabulEdilmez);

        // This has to be read before the status is overwritten, because it decides whether the
        // courier goes to Donuyor or Bosta.
        var yoldaydi = teslimat.Durum == TeslimatDurumu.YolaCikti;
        teslimat.Durum = TeslimatDurumu.TeslimEdildi;
        teslimat.TeslimTarihi = DateTime.UtcNow;
        // The first line's payment type is kept on the delivery as its summary type.
        if (satirlar.Count > 0) teslimat.OdemeTipiId = satirlar[0].OdemeTipiId;
        var odemeler = satirlar.Select(s => new TeslimatOdeme { SubeId = teslimat.SubeId, TeslimatId = teslimat.Id, OdemeTipiId = s.OdemeTipiId, Tutar = s.Tutar }).ToList();
        context.TeslimatOdemeleri.AddRange(odemeler);
        (await context.Kuryeler.FirstAsync(w => w.Id == teslimat.KuryeId)).ToplamTeslimatSayisi++;
        await context.SaveChangesAsync();
        // This runs after the save, so the open-delivery count no longer includes this delivery.
        await KuryeyiSerbestBirakAsync(teslimat.KuryeId.Value, yoldaydi);
        // Posting to the ticket comes after completion is stored, so a failed post leaves the
        // delivery completed and the payment unlinked.
        await AdisyonaIsleAsync(teslimat, satirlar, odemeler);
        await TeslimatOlayiAsync(teslimat, OlayTipleri.TeslimatTamamlandi);
        return await TeslimatGetirAsync(teslimat.Id);
    }

    /// <summary>
    /// A failure can only be reported once a courier is assigned, whether before or after
    /// departure.
    /// </summary>
    public Task<MellanexResultDto<TeslimatRes>> BasarisizAsync(Guid teslimatId, TeslimatBasarisizReq req)
        => SonlandirAsync(teslimatId, req, TeslimatDurumu.Basarisiz, [TeslimatDurumu.Atandi, TeslimatDurumu.YolaCikti], OlayTipleri.TeslimatBasarisiz);

    /// <summary>
    /// A cancellation is also allowed while the delivery is still waiting for a courier.
    /// </summary>
    public Task<MellanexResultDto<TeslimatRes>> IptalAsync(Guid teslimatId, TeslimatBasarisizReq req)
        => SonlandirAsync(teslimatId, req, TeslimatDurumu.Iptal, [TeslimatDurumu.Bekliyor, TeslimatDurumu.Atandi, TeslimatDurumu.YolaCikti], OlayTipleri.TeslimatIptalEdildi);

    /// <summary>
    /// Returns the active branch's settings, or a default unsaved instance when none exist.
    /// </summary>
    public async Task<MellanexResultDto<KuryeAyarRes>> AyarlariGetirAsync()
        => new() { Result = AyarDto(await AyarBulAsync(await SubeIdAsync()) ?? new KuryeAyar()) };

    /// <summary>
    /// Inserts or updates the active branch's settings row. Each field is overwritten from the
    /// request, and RotaSunucusuAdresi is not set here.
    /// </summary>
    public async Task<MellanexResultDto<KuryeAyarRes>> AyarlariKaydetAsync(KuryeAyarReq req)
    {
        var subeId = await SubeIdAsync();
        var ayar = await AyarBulAsync(subeId);
        if (ayar == null) context.KuryeAyarlari.Add(ayar = new KuryeAyar { SubeId = subeId });
        ayar.ModulAcikMi = req.ModulAcikMi;
        ayar.OtomatikAtamaAcikMi = req.OtomatikAtamaAcikMi;
        ayar.AtamaStratejisi = req.AtamaStratejisi;
        ayar.EnCokEszamanliPaket = req.EnCokEszamanliPaket;
        ayar.KonumGuncellemeSaniye = req.KonumGuncellemeSaniye;
        ayar.PazarYeriPaketleriDahilMi = req.PazarYeriPaketleriDahilMi;
        ayar.TeslimatYaricapMetre = req.TeslimatYaricapMetre;
        ayar.IsletmeEnlem = req.IsletmeEnlem;
        ayar.IsletmeBoylam = req.IsletmeBoylam;
        ayar.OrtalamaHazirlikDakikasi = req.OrtalamaHazirlikDakikasi;
        ayar.KonumGecmisiSaklansinMi = req.KonumGecmisiSaklansinMi;
        ayar.KonumGecmisiSaklamaGunu = req.KonumGecmisiSaklamaGunu;
        await context.SaveChangesAsync();
        return new() { Result = AyarDto(ayar) };
    }

    /// <summary>
    /// Paket adisyonunun teslimatını açar ya da (sonuçlanmamışsa) müşteri ve tahsilat bilgisini adisyondan tazeler; mutfağa
    /// gönderimde ve ödemeyle kapanışta çağrıldığı için tekrar çağrılması yeni kayıt açmaz.
    /// </summary>
    public async Task<Guid?> AdisyondanTeslimatOlusturAsync(Guid adisyonId, CancellationToken iptalJetonu = default)
    {
        // Any existing non-deleted delivery for this ticket is reused, which keeps repeated calls
        // from opening a second record.
        var mevcut = await context.Teslimatlar.FirstOrDefaultAsync(w => w.AdisyonId == adisyonId && !w.RowIsDeleted, iptalJetonu);
        // Only the needed ticket fields are projected. Odenen sums non-deleted payments, and an
        // empty set gives 0.
        var adisyon = await context.Adisyonlar.Where(w => w.Id == adisyonId)
            .Select(s => new { s.SubeId, s.SatisTipi, s.MusteriAdi, s.MusteriTelefon, s.MusteriAdres, s.Aciklama, s.GenelToplam,
                Odenen = s.Odemeler.Where(o => !o.RowIsDeleted).Sum(o => (decimal?)o.Tutar) ?? 0 })
            .FirstOrDefaultAsync(iptalJetonu);
        // A missing or non-package ticket never creates a delivery, and any existing delivery id
        // is returned unchanged.
        if (adisyon == null || adisyon.SatisTipi != SatisTipi.Paket) return mevcut?.Id;
        // A delivery that has already ended is not refreshed from the ticket.
        if (mevcut?.Durum is TeslimatDurumu.TeslimEdildi or TeslimatDurumu.Basarisiz or TeslimatDurumu.Iptal) return mevcut.Id;
        var ayar = await AyarBulAsync(adisyon.SubeId);
        // The module must be on to create a new delivery. An existing delivery is still refreshed
        // even if the module was turned off later.
        if (mevcut == null && ayar?.ModulAcikMi != true) return null;

        var teslimat = mevcut ?? new Teslimat { SubeId = adisyon.SubeId, AdisyonId = adisyonId, Kaynak = TeslimatKaynagi.Adisyon, OlusturmaTarihiUtc = DateTime.UtcNow };
        teslimat.MusteriAdi = adisyon.MusteriAdi;
        teslimat.MusteriTelefon = adisyon.MusteriTelefon;
        teslimat.MusteriAdres = adisyon.MusteriAdres;
        teslimat.Not = adisyon.Aciklama;
        // A total of 200 with 50 already paid gives 150 to collect. An overpaid ticket is clamped
        // to 0.
        teslimat.TahsilatTutari = Math.Max(0, adisyon.GenelToplam - adisyon.Odenen);
        // Nothing left to collect makes the delivery prepaid, and then TeslimEttiAsync refuses
        // payment lines for it.
        teslimat.OnOdemeliMi = teslimat.TahsilatTutari == 0;
        // Only a newly created delivery triggers the creation event and automatic assignment.
        return await KaydetVeOtomatikAtaAsync(teslimat, mevcut == null, ayar, iptalJetonu);
    }

    /// <summary>
    /// Yalnız restoran kuryesiyle teslim edilen pazar yeri siparişleri, şube ayarı pazar yeri paketlerini kapsıyorsa
    /// teslimata döner. Ödeme platformda alındığından teslimat ön ödemeli açılır.
    /// </summary>
    public async Task<Guid?> PazarYeriSiparisindenTeslimatOlusturAsync(Guid siparisId, CancellationToken iptalJetonu = default)
    {
        // A repeated call for the same order returns the existing delivery id.
        var mevcut = await context.Teslimatlar.Where(w => w.PazarYeriSiparisId == siparisId && !w.RowIsDeleted).Select(s => (Guid?)s.Id).FirstOrDefaultAsync(iptalJetonu);
        if (mevcut.HasValue) return mevcut;
        var siparis = await context.PazarYeriSiparisleri.FirstOrDefaultAsync(w => w.Id == siparisId, iptalJetonu);
        // Orders delivered by the platform itself get no delivery record.
        if (siparis == null || siparis.TeslimatModeli != PazarYeriTeslimatModeli.RestoranKuryesi) return null;
        // The branch comes from the active context, not from the order row.
        var subeId = await SubeIdAsync();
        var ayar = await AyarBulAsync(subeId);
        // The module must be on and the branch settings must include marketplace packages.
        if (ayar is not { ModulAcikMi: true, PazarYeriPaketleriDahilMi: true }) return null;

        // TahsilatTutari is left unset, because the order was paid on the platform.
        var teslimat = new Teslimat
        {
            SubeId = subeId, PazarYeriSiparisId = siparisId, Kaynak = TeslimatKaynagi.PazarYeri, MusteriAdi = siparis.MusteriAdi,
            MusteriTelefon = siparis.MusteriTelefonu, MusteriAdres = siparis.TeslimatAdresi, Not = siparis.MusteriNotu, OnOdemeliMi = true,
            OlusturmaTarihiUtc = DateTime.UtcNow
        };
        return await KaydetVeOtomatikAtaAsync(teslimat, true, ayar, iptalJetonu);
    }

    /// <summary>
    /// Saves the delivery. Only a new one publishes the creation event and may be auto-assigned.
    /// </summary>
    private async Task<Guid?> KaydetVeOtomatikAtaAsync(Teslimat teslimat, bool yeni, KuryeAyar? ayar, CancellationToken iptal)
    {
        if (yeni) context.Teslimatlar.Add(teslimat);
        await context.SaveChangesAsync(iptal);
        // An update to an existing delivery is saved silently, without an event or reassignment.
        if (!yeni) return teslimat.Id;
        await TeslimatOlayiAsync(teslimat, OlayTipleri.TeslimatOlusturuldu);
        // Automatic assignment runs only if the branch turned it on. If no courier fits, the
        // delivery stays Bekliyor.
        if (ayar is { OtomatikAtamaAcikMi: true }) await OtomatikAtaAsync(teslimat, ayar, iptal);
        return teslimat.Id;
    }

    /// <summary>
    /// Mesaideki (molada olmayan) ve sınırı dolmamış kuryeler arasından stratejiye göre seçer: EnYakin işletmeye son
    /// konumu en yakın olanı, EnAzYuk en az açık teslimatı olanı, SiraIle en uzun süredir atama almamış olanı.
    /// </summary>
    private async Task OtomatikAtaAsync(Teslimat teslimat, KuryeAyar ayar, CancellationToken iptal)
    {
        // Candidates are active, non-deleted couriers of the delivery's branch whose status is
        // Bosta, Pakette or Donuyor, so break and off-shift statuses are excluded. SonAtama is
        // null for a courier with no deliveries. The capacity filter runs in memory against the
        // smaller of the courier's and the branch's limits. With limits of 3 and 2, a courier with
        // 2 open deliveries is skipped.
        var adaylar = (await context.Kuryeler
            .Where(w => w.SubeId == teslimat.SubeId && !w.RowIsDeleted && w.RowIsActive
                && (w.Durum == KuryeDurumu.Bosta || w.Durum == KuryeDurumu.Pakette || w.Durum == KuryeDurumu.Donuyor))
            .Select(s => new { Kurye = s, Acik = s.Teslimatlar.Count(t => !t.RowIsDeleted && AcikDurumlar.Contains(t.Durum)), SonAtama = s.Teslimatlar.Max(t => t.AtamaTarihi) })
            .ToListAsync(iptal))
            .Where(w => w.Acik < Math.Min(w.Kurye.EnCokEszamanliPaket, ayar.EnCokEszamanliPaket));
        // For SiraIle, a courier never assigned counts as DateTime.MinValue and so comes first.
        // Any other strategy value falls through to nearest-first with ties broken by load, and
        // couriers with no known position sort last.
        var secilen = (ayar.AtamaStratejisi switch
        {
            KuryeAtamaStratejisi.EnAzYuk => adaylar.OrderBy(o => o.Acik),
            KuryeAtamaStratejisi.SiraIle => adaylar.OrderBy(o => o.SonAtama ?? DateTime.MinValue),
            _ => adaylar.OrderBy(o => Uzaklik(ayar, o.Kurye)).ThenBy(o => o.Acik)
        }).FirstOrDefault();
        if (secilen == null) return;
        // The true flag marks the delivery as automatically assigned.
        Ata(teslimat, secilen.Kurye, true);
        await context.SaveChangesAsync(iptal);
        await AtamaSonrasiAsync(teslimat, secilen.Kurye);
    }

    /// <summary>Karşılaştırma için düzlemsel uzaklık karesi; konumu bilinmeyen kurye en sona kalır.</summary>
    private static double Uzaklik(KuryeAyar ayar, Kurye kurye)
        => kurye.SonEnlem is { } enlem && kurye.SonBoylam is { } boylam && ayar.IsletmeEnlem is { } ie && ayar.IsletmeBoylam is { } ib
            ? Math.Pow(enlem - ie, 2) + Math.Pow((boylam - ib) * Math.Cos(ie * Math.PI / 180), 2)
            : double.MaxValue;

    /// <summary>
    /// Only mutates the tracked entities, and callers save afterwards. The courier becomes Pakette
    /// even if it was Donuyor.
    /// </summary>
    private static void Ata(Teslimat teslimat, Kurye kurye, bool otomatik)
    {
        teslimat.KuryeId = kurye.Id;
        teslimat.Durum = TeslimatDurumu.Atandi;
        teslimat.AtamaTarihi = DateTime.UtcNow;
        teslimat.OtomatikAtandiMi = otomatik;
        kurye.Durum = KuryeDurumu.Pakette;
    }

    /// <summary>
    /// Publishes the assignment event and sends the courier a push notification with the customer
    /// address. CancellationToken.None keeps the notification independent of the caller's token.
    /// </summary>
    private async Task AtamaSonrasiAsync(Teslimat teslimat, Kurye kurye)
    {
        await TeslimatOlayiAsync(teslimat, OlayTipleri.TeslimatAtandi);
        await bildirimServisi.PersoneliBilgilendirAsync(kurye.PersonelId, BildirimMesajlari.TeslimatAtandiBasligi,
            string.Format(BildirimMesajlari.TeslimatAtandiGovdesi, teslimat.MusteriAdres),
            new Dictionary<string, string> { ["tip"] = OlayTipleri.TeslimatAtandi, ["teslimatId"] = teslimat.Id.ToString() }, CancellationToken.None);
    }

    /// <summary>
    /// Shared by the failure and cancel flows. The caller supplies the target state and the states
    /// it may be entered from.
    /// </summary>
    private async Task<MellanexResultDto<TeslimatRes>> SonlandirAsync(Guid teslimatId, TeslimatBasarisizReq req, TeslimatDurumu yeniDurum,
        TeslimatDurumu[] izinliDurumlar, string olayTipi)
    {
        var status = new MellanexResultDto<TeslimatRes>();
        // A non-blank reason is required, and it is stored trimmed.
        if (string.IsNullOrWhiteSpace(req.Neden)) return status.Set(HttpStatusCode.BadRequest, HataMesajlari.TeslimatNedeniZorunlu);
        var teslimat = await TeslimatBulAsync(teslimatId);
        if (teslimat == null) return status.Set(HttpStatusCode.NotFound, HataMesajlari.TeslimatBulunamadi);
        if (!izinliDurumlar.Contains(teslimat.Durum)) return status.Set(HttpStatusCode.Conflict, HataMesajlari.TeslimatDurumGecersiz);

        // Captured before the state change, so the courier goes to Donuyor if the delivery was on
        // the road.
        var yoldaydi = teslimat.Durum == TeslimatDurumu.YolaCikti;
        teslimat.Durum = yeniDurum;
        teslimat.BasarisizlikNedeni = req.Neden.Trim();
        await context.SaveChangesAsync();
        // A delivery cancelled while still waiting has no courier to release.
        if (teslimat.KuryeId.HasValue) await KuryeyiSerbestBirakAsync(teslimat.KuryeId.Value, yoldaydi);
        await TeslimatOlayiAsync(teslimat, olayTipi);
        return await TeslimatGetirAsync(teslimat.Id);
    }

    /// <summary>Üzerinde açık teslimat kalmayan paketteki kurye, yoldaysa dönüşe, değilse boşa geçer.</summary>
    private async Task KuryeyiSerbestBirakAsync(Guid kuryeId, bool yoldaydi)
    {
        // A courier in any status other than Pakette is left alone. A courier who still has open
        // deliveries also stays Pakette.
        var kurye = await context.Kuryeler.FirstOrDefaultAsync(w => w.Id == kuryeId);
        if (kurye?.Durum != KuryeDurumu.Pakette || await AcikTeslimatSayisiAsync(kuryeId, null) > 0) return;
        kurye.Durum = yoldaydi ? KuryeDurumu.Donuyor : KuryeDurumu.Bosta;
        await context.SaveChangesAsync();
        await YayinlaAsync(AgregaTipleri.Kurye, kurye.Id, OlayTipleri.KuryeDurumuDegisti, new { kurye.Id, kurye.Durum });
    }

    /// <summary>
    /// Kapıda alınan ödemeler hâlâ açık olan adisyona ödeme olarak işlenir; işlenemeyen satır teslimatta kalır
    /// (AdisyonaIslendiMi false) ve kasadan elle alınır.
    /// </summary>
    private async Task AdisyonaIsleAsync(Teslimat teslimat, List<TeslimatOdemeReq> satirlar, List<TeslimatOdeme> odemeler)
    {
        // Nothing is posted without a linked ticket, without payment lines, or when the ticket is
        // no longer open. In that case the payments stay unlinked on the delivery.
        if (teslimat.AdisyonId is not { } adisyonId || odemeler.Count == 0
            || !await context.Adisyonlar.AnyAsync(w => w.Id == adisyonId && w.Durum == AdisyonDurum.Acik)) return;
        // odemeler was built from satirlar in order, so the same index pairs a request line with
        // its stored payment.
        for (var i = 0; i < odemeler.Count; i++)
        {
            try
            {
                // OdenenTutar falls back to Tutar when the line gives no tendered amount.
                var sonuc = await saglayici.GetRequiredService<IAdisyonServisi>().OdemeAlAsync(adisyonId, new OdemeAlReq
                {
                    OdemeTipiId = satirlar[i].OdemeTipiId, Tutar = satirlar[i].Tutar, OdenenTutar = satirlar[i].OdenenTutar ?? satirlar[i].Tutar,
                    Aciklama = $"Teslimat {teslimat.TeslimatNo}"
                });
                // Only a successful result with a body links the payment. Otherwise it stays
                // unlinked for manual handling.
                if (sonuc.IsSuccess && sonuc.Result != null) odemeler[i].AdisyonOdemeId = sonuc.Result.Id;
            }
            catch
            {
                // Ödeme adisyona işlenemese de teslimat tamamlanmış kalır.
            }
        }
        // Persists whatever links were set, including the case where every line failed.
        await context.SaveChangesAsync();
    }

    /// <summary>
    /// When haricTeslimatId is null, the inequality holds for every row, so no delivery is
    /// excluded.
    /// </summary>
    private Task<int> AcikTeslimatSayisiAsync(Guid kuryeId, Guid? haricTeslimatId)
        => context.Teslimatlar.CountAsync(w => w.KuryeId == kuryeId && !w.RowIsDeleted && AcikDurumlar.Contains(w.Durum) && w.Id != haricTeslimatId);

    private Task<Kurye?> KuryeBulAsync(Guid id) => context.Kuryeler.FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);

    private Task<Teslimat?> TeslimatBulAsync(Guid id) => context.Teslimatlar.FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);

    private Task<KuryeAyar?> AyarBulAsync(Guid subeId) => context.KuryeAyarlari.FirstOrDefaultAsync(w => w.SubeId == subeId && !w.RowIsDeleted);

    /// <summary>
    /// The context's active branch is used unless it is unset or Guid.Empty, in which case the
    /// provider's default branch is used.
    /// </summary>
    private async Task<Guid> SubeIdAsync() => context.AktifSubeId is { } id && id != Guid.Empty ? id : await aktifSube.VarsayilanSubeIdGetirAsync();

    /// <summary>
    /// FirstAsync assumes the courier exists. Callers only pass ids they have just loaded or saved.
    /// </summary>
    private async Task<MellanexResultDto<KuryeRes>> KuryeGetirAsync(Guid id)
        => new() { Result = await context.Kuryeler.Where(w => w.Id == id).Select(KuryeDto).FirstAsync() };

    private async Task<MellanexResultDto<TeslimatRes>> TeslimatGetirAsync(Guid id)
        => new() { Result = await context.Teslimatlar.Where(w => w.Id == id).Select(TeslimatDto).FirstAsync() };

    /// <summary>
    /// The event payload carries the id, number, status, courier and ticket of the delivery.
    /// </summary>
    private Task TeslimatOlayiAsync(Teslimat teslimat, string olayTipi)
        => YayinlaAsync(AgregaTipleri.Teslimat, teslimat.Id, olayTipi, new { teslimat.Id, teslimat.TeslimatNo, teslimat.Durum, teslimat.KuryeId, teslimat.AdisyonId });

    private Task YayinlaAsync(string agregaTipi, Guid id, string olayTipi, object veri)
        => olayYayinServisi.YayinlaAsync(OlayKanal.Kurye, agregaTipi, id, olayTipi, veri);

    /// <summary>
    /// Maps the settings entity to the response field by field.
    /// </summary>
    private static KuryeAyarRes AyarDto(KuryeAyar a) => new()
    {
        Id = a.Id, ModulAcikMi = a.ModulAcikMi, OtomatikAtamaAcikMi = a.OtomatikAtamaAcikMi, AtamaStratejisi = a.AtamaStratejisi,
        EnCokEszamanliPaket = a.EnCokEszamanliPaket, KonumGuncellemeSaniye = a.KonumGuncellemeSaniye, TeslimatYaricapMetre = a.TeslimatYaricapMetre,
        PazarYeriPaketleriDahilMi = a.PazarYeriPaketleriDahilMi, RotaSunucusuAdresi = a.RotaSunucusuAdresi, IsletmeEnlem = a.IsletmeEnlem,
        IsletmeBoylam = a.IsletmeBoylam, OrtalamaHazirlikDakikasi = a.OrtalamaHazirlikDakikasi, KonumGecmisiSaklansinMi = a.KonumGecmisiSaklansinMi,
        KonumGecmisiSaklamaGunu = a.KonumGecmisiSaklamaGunu
    };
}
