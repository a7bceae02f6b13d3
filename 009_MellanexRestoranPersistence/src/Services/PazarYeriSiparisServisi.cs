/*
 * Manages orders that arrive from marketplace platforms and the store's open or closed state on
 * those platforms. Incoming packages are either inserted as new orders or have their status
 * overwritten. Staff actions move an order through a fixed transition table, and the platform's
 * adaptor is called before the local row changes. Adaptors are picked from the injected collection
 * by matching Platform, and credentials or settings come from the PazarYeriAyarlari set. Every
 * saved order change is committed first and then published on the Pos event channel.
 */
using System.Linq.Expressions;
using System.Net;
using Mellanex.Restoran.Application.Abstractions.PazarYeri;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Mellanex.Restoran.Persistence.Services;

public class PazarYeriSiparisServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IEnumerable<IPazarYeriAdaptoru> adaptorler, IOlayYayinServisi olayYayinServisi, IKuryeServisi kuryeServisi) : MellanexService<RestoranDbContext, PazarYeriSiparis, PazarYeriAyarReq, PazarYeriSiparisRes>(context, localizer), IPazarYeriSiparisServisi
{
    /// <summary>
    /// Adaptors are matched with FirstOrDefault on Platform, so if two registered adaptors report
    /// the same platform, the first one in enumeration order is used everywhere in this class.
    /// </summary>
    private readonly IEnumerable<IPazarYeriAdaptoru> _adaptorler = adaptorler;
    private readonly IOlayYayinServisi _olayYayinServisi = olayYayinServisi;

    /// <summary>
    /// Every order lookup and insert in this class goes through this set.
    /// </summary>
    protected override DbSet<PazarYeriSiparis> Table => _context.PazarYeriSiparisleri;

    // Geçerli durum geçişleri
    private static readonly Dictionary<PazarYeriSiparisDurum, PazarYeriSiparisDurum[]> GecerliGecisler = new()
    {
        [PazarYeriSiparisDurum.Yeni] = [PazarYeriSiparisDurum.KabulEdildi, PazarYeriSiparisDurum.IptalEdildi],
        [PazarYeriSiparisDurum.KabulEdildi] = [PazarYeriSiparisDurum.Hazir, PazarYeriSiparisDurum.IptalEdildi],
        [PazarYeriSiparisDurum.Hazir] = [PazarYeriSiparisDurum.YolaCikti, PazarYeriSiparisDurum.IptalEdildi],
        [PazarYeriSiparisDurum.YolaCikti] = [PazarYeriSiparisDurum.TeslimEdildi, PazarYeriSiparisDurum.IptalEdildi],
    };

    // Canlı görünümde yer alan durumlar
    private static readonly PazarYeriSiparisDurum[] AktifDurumlar =
        [PazarYeriSiparisDurum.Yeni, PazarYeriSiparisDurum.KabulEdildi, PazarYeriSiparisDurum.Hazir, PazarYeriSiparisDurum.YolaCikti];

    public Task<MellanexResultDto<IEnumerable<PazarYeriSiparisRes>>> GetAllAsync(ODataQueryOptions<PazarYeriSiparisRes> queryOptions)
        => GetODataResultAsync(queryOptions);

    public Task<MellanexResultDto<IEnumerable<PazarYeriSiparisRes>>> AktifSiparisleriGetirAsync()
    {
        // Soft-deleted rows are excluded explicitly, and the result is ordered oldest first by
        // SiparisTarihi, so the live view lists the longest-waiting order at the top.
        var sorgu = Table
            .Where(w => AktifDurumlar.Contains(w.Durum) && !w.RowIsDeleted)
            .OrderBy(o => o.SiparisTarihi);
        return GetWhereAsync(sorgu);
    }

    /// <summary>
    /// The lambda captures req, so the preparation time in minutes reaches only the platform call;
    /// it is not stored on the local order.
    /// </summary>
    public Task<MellanexResultDto<PazarYeriSiparisRes>> KabulEtAsync(Guid id, PazarYeriKabulReq req)
        => DurumDegistirAsync(id, PazarYeriSiparisDurum.KabulEdildi, (adaptor, ayar, siparis, iptalBelirteci) =>
            adaptor.KabulEtAsync(ayar, siparis, req.HazirlikSuresiDk, iptalBelirteci));

    public Task<MellanexResultDto<PazarYeriSiparisRes>> HazirAsync(Guid id)
        => DurumDegistirAsync(id, PazarYeriSiparisDurum.Hazir, (adaptor, ayar, siparis, iptalBelirteci) =>
            adaptor.HazirAsync(ayar, siparis, iptalBelirteci));

    public Task<MellanexResultDto<PazarYeriSiparisRes>> YolaCiktiAsync(Guid id)
        => DurumDegistirAsync(id, PazarYeriSiparisDurum.YolaCikti, (adaptor, ayar, siparis, iptalBelirteci) =>
            adaptor.YolaCiktiAsync(ayar, siparis, iptalBelirteci));

    public Task<MellanexResultDto<PazarYeriSiparisRes>> TeslimEtAsync(Guid id)
        => DurumDegistirAsync(id, PazarYeriSiparisDurum.TeslimEdildi, (adaptor, ayar, siparis, iptalBelirteci) =>
            adaptor.TeslimEtAsync(ayar, siparis, iptalBelirteci));

    public async Task<MellanexResultDto<PazarYeriSiparisRes>> IptalEtAsync(Guid id, PazarYeriIptalReq req)
    {
        // The reason is checked before the order is loaded, so an unknown NedenId returns 400 even
        // when the id does not exist.
        if (!PazarYeriSabitleri.IptalNedenleri.ContainsKey(req.NedenId))
            return new MellanexResultDto<PazarYeriSiparisRes>().Set(HttpStatusCode.BadRequest, "Geçersiz pazar yeri iptal nedeni.");

        return await DurumDegistirAsync(id, PazarYeriSiparisDurum.IptalEdildi, (adaptor, ayar, siparis, iptalBelirteci) =>
            adaptor.IptalEtAsync(ayar, siparis, req.NedenId, iptalBelirteci));
    }

    public async Task<MellanexResultDto<IEnumerable<MagazaDurumRes>>> MagazaDurumlariniGetirAsync()
    {
        var status = new MellanexResultDto<IEnumerable<MagazaDurumRes>>();
        var ayarlar = await AktifAyarlariGetirAsync();
        var sonuclar = new List<MagazaDurumRes>();
        // Platforms are queried one after another. MagazaDurumuOkuAsync catches its own
        // exceptions, so one unreachable platform yields an UlasilamadiMi entry instead of failing
        // the whole list. With no active settings the result is an empty list.
        foreach (var ayar in ayarlar) sonuclar.Add(await MagazaDurumuOkuAsync(ayar));
        status.Result = sonuclar;
        return status;
    }

    public async Task<MellanexResultDto<MagazaDurumRes>> MagazaDurumuAyarlaAsync(PazarYeriPlatform platform, MagazaDurumReq req)
    {
        var status = new MellanexResultDto<MagazaDurumRes>();
        var ayarlar = await AktifAyarlariGetirAsync();
        // The setting is searched in the already loaded active list, so an inactive or deleted
        // setting for the platform gives 404.
        var ayar = ayarlar.FirstOrDefault(w => w.Platform == platform);
        if (ayar is null) return status.Set(HttpStatusCode.NotFound, "Pazar yeri ayarı bulunamadı.");
        var adaptor = _adaptorler.FirstOrDefault(a => a.Platform == platform);
        if (adaptor is null) return status.Set(HttpStatusCode.NotFound, "Bu platform için entegrasyon adaptörü tanımlı değil.");
        // A timed closure without AcilisTarihi is rejected before the platform is contacted. The
        // other states pass AcilisTarihi through as given, which may be null.
        if (req.Durum == MagazaDurumu.TarihiKadarKapali
            && !req.AcilisTarihi.HasValue)
            return status.Set(HttpStatusCode.BadRequest, "Belirli bir tarihe kadar kapatmak için açılış tarihi girin.");

        var basarili = await adaptor.MagazaDurumuAyarlaAsync(ayar, req.Durum, req.AcilisTarihi, CancellationToken.None);
        // A false return from the adaptor is treated as the platform lacking API support and maps
        // to 409. In that case the local state is not re-read.
        if (!basarili) return status.Set(HttpStatusCode.Conflict, "Bu platform mağaza açma/kapatmayı API üzerinden desteklemiyor.");
        // After a successful change the state is read back from the platform, so the response
        // reflects what the platform reports, not what was requested.
        status.Result = await MagazaDurumuOkuAsync(ayar);
        return status;
    }

    private async Task<MagazaDurumRes> MagazaDurumuOkuAsync(PazarYeriAyar ayar)
    {
        // Platform yavaşsa ya da yanlış gelirse panelden erişilemez olmasın diye sessiz kalınır
        var adaptor = _adaptorler.FirstOrDefault(a => a.Platform == ayar.Platform);
        try
        {
            // A missing adaptor and an adaptor that returns null both produce Bilinmiyor with
            // DesteklenirMi false. Only a non-null result counts as supported.
            var durum = adaptor is null ? null : await adaptor.MagazaDurumuGetirAsync(ayar, CancellationToken.None);
            return new MagazaDurumRes
            {
                Platform = ayar.Platform,
                Durum = durum?.Durum ?? MagazaDurumu.Bilinmiyor,
                AcilisTarihi = durum?.AcilisTarihi,
                PlatformDurumu = durum?.PlatformDurumu,
                OnayBekliyorMu = durum?.OnayBekliyorMu ?? false,
                DesteklenirMi = durum is not null,
            };
        }
        catch (Exception)
        {
            // An exception marks the platform as supported but unreachable, which separates a
            // failed call from a platform that has no store-status support.
            return new MagazaDurumRes
            {
                Platform = ayar.Platform,
                Durum = MagazaDurumu.Bilinmiyor,
                DesteklenirMi = true,
                UlasilamadiMi = true,
            };
        }
    }

    /// <summary>
    /// Global query filters are bypassed on the settings set, and activity and deletion are
    /// filtered by hand here. DurumDegistirAsync queries the same set without IgnoreQueryFilters.
    /// </summary>
    private Task<List<PazarYeriAyar>> AktifAyarlariGetirAsync() =>
        _context.PazarYeriAyarlari.IgnoreQueryFilters()
            .Where(w => w.RowIsActive && !w.RowIsDeleted)
            .ToListAsync();

    // Platformdan gelen paketi işler; daha önce görülmemiş bir paketse tam siparişle birlikte
    // kaydedilir, durum değiştiyse güncellenir
    public async Task DisPaketIsleAsync(PazarYeriPlatform platform, PazarYeriPaket paket)
    {
        // Platform plus PaketId identifies a package, so a repeated delivery of the same package
        // updates the existing row instead of creating a duplicate.
        var mevcut = await Table.FirstOrDefaultAsync(w =>
            w.Platform == platform && w.PaketId == paket.PaketId && !w.RowIsDeleted);

        if (mevcut is null)
        {
            await DisPaketEkleAsync(platform, paket);
            return;
        }

        // Geçerli sayılmayan durum değişiklikleri uygulanmaz
        if (!PazarYeriDurumGecisi.GuncellenmeliMi(mevcut.Durum, paket.Durum))
            return;

        // The incoming status is applied as decided by PazarYeriDurumGecisi, not by
        // GecerliGecisler; that table governs only staff-initiated changes. Versiyon is bumped on
        // each accepted change.
        mevcut.Durum = paket.Durum;
        mevcut.Versiyon++;
        // The commit happens before publishing, so subscribers that reload the order see the new
        // status.
        await CommitAsync();
        await _olayYayinServisi.YayinlaAsync(OlayKanal.Pos, nameof(PazarYeriSiparis), mevcut.Id,
            "PazarYeriSiparisiGuncellendi", new { mevcut.Id, mevcut.Platform, mevcut.SiparisNo, mevcut.Durum });
    }

    private async Task DisPaketEkleAsync(PazarYeriPlatform platform, PazarYeriPaket paket)
    {
        // HamVeri is stored on the entity, but ToDto does not project it, so it never appears in
        // API responses.
        var siparis = new PazarYeriSiparis
        {
            Platform = platform,
            PaketId = paket.PaketId,
            SiparisNo = paket.SiparisNo,
            KaynakUygulama = paket.KaynakUygulama,
            Durum = paket.Durum,
            TeslimatModeli = paket.TeslimatModeli,
            MusteriAdi = paket.MusteriAdi,
            MusteriTelefonu = paket.MusteriTelefonu,
            AramaKodu = paket.AramaKodu,
            TeslimatAdresi = paket.TeslimatAdresi,
            MusteriNotu = paket.MusteriNotu,
            KalemOzeti = paket.KalemOzeti,
            ToplamTutar = paket.ToplamTutar,
            TeslimatTutari = paket.TeslimatTutari,
            OdemeYontemi = paket.OdemeYontemi,
            HamVeri = paket.HamVeri,
            SiparisTarihi = paket.SiparisTarihi,
        };
        await Table.AddAsync(siparis);
        await CommitAsync();
        // The publish uses siparis.Id after the commit, so the event carries the key of the saved
        // row.
        await _olayYayinServisi.YayinlaAsync(OlayKanal.Pos, nameof(PazarYeriSiparis), siparis.Id,
            "PazarYeriSiparisiGeldi", new { siparis.Id, siparis.Platform, siparis.SiparisNo, siparis.ToplamTutar, siparis.KalemOzeti, siparis.Durum });

        // The courier delivery is created last, after the order is saved and announced; if this
        // call throws, the order and its event already exist.
        await kuryeServisi.PazarYeriSiparisindenTeslimatOlusturAsync(siparis.Id);
    }

    /// <summary>
    /// Tüm durum değiştiren işlemlerin ortak iskeleti: sipariş alınır, geçiş geçerliyse
    /// önce platformun kendi API'si çağrılır, ancak bundan sonra yerel durum işlenir
    /// </summary>
    private async Task<MellanexResultDto<PazarYeriSiparisRes>> DurumDegistirAsync(Guid id, PazarYeriSiparisDurum yeniDurum,
        Func<IPazarYeriAdaptoru, PazarYeriAyar, PazarYeriSiparis, CancellationToken, Task> platformIslemi)
    {
        var status = new MellanexResultDto<PazarYeriSiparisRes>();
        // The lookup is tracked, so the status and version changes made below are saved by
        // CommitAsync without an explicit update.
        var siparis = await Table.FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);
        if (siparis is null) return status.Set(HttpStatusCode.NotFound, "Pazar yeri siparişi bulunamadı.");

        // An order with no entry in the table, such as TeslimEdildi or IptalEdildi, is terminal
        // and every request on it returns 409. For example, an order in Hazir asked to go to
        // TeslimEdildi fails, because Hazir allows only YolaCikti or IptalEdildi.
        if (!GecerliGecisler.TryGetValue(siparis.Durum, out var gecisler) || !gecisler.Contains(yeniDurum))
            return status.Set(HttpStatusCode.Conflict, "Pazar yeri siparişi için geçersiz durum geçişi.");

        var adaptor = _adaptorler.FirstOrDefault(a => a.Platform == siparis.Platform);
        if (adaptor is null) return status.Set(HttpStatusCode.Conflict, "Bu platform için entegrasyon adaptörü tanımlı değil.");

        // The first active, non-deleted setting for the order's platform supplies what the adaptor
        // needs; a missing setting stops the operation before any platform call.
        var ayar = await _context.PazarYeriAyarlari.FirstOrDefaultAsync(w =>
            w.Platform == siparis.Platform && w.RowIsActive && !w.RowIsDeleted);
        if (ayar is null) return status.Set(HttpStatusCode.Conflict, "Pazar yeri ayarı bulunamadı.");
        // The platform is called before the local change. If this call throws, the exception
        // propagates and nothing is saved, so local state never runs ahead of the platform. No
        // cancellation is passed through.
        await platformIslemi(adaptor, ayar, siparis, CancellationToken.None);

        siparis.Durum = yeniDurum;
        // Versiyon increases by one on each successful transition, as it does for changes coming
        // from the platform.
        siparis.Versiyon++;
        await CommitAsync();
        await _olayYayinServisi.YayinlaAsync(OlayKanal.Pos, nameof(PazarYeriSiparis), siparis.Id,
            "PazarYeriSiparisiGuncellendi", new { siparis.Id, siparis.Platform, siparis.SiparisNo, siparis.Durum });
        // The order is read again through the base query so the caller gets the projected DTO
        // rather than the entity.
        return await GetFirstAsync(w => w.Id == siparis.Id);
    }

    /// <summary>
    /// No extra validation runs for the request type used by the base class's add path.
    /// </summary>
    protected override Task AddValidAsync(MellanexResultDto<PazarYeriSiparisRes> status, PazarYeriAyarReq dto) => Task.CompletedTask;
    /// <summary>
    /// Deletion is soft: both flags are set, and the queries in this class filter on RowIsDeleted.
    /// </summary>
    protected override void Delete(ref PazarYeriSiparis entity) { entity.RowIsDeleted = true; entity.RowIsActive = false; }
    /// <summary>
    /// The projection leaves out HamVeri and Versiyon, so clients see neither the raw platform
    /// payload nor the change counter.
    /// </summary>
    protected override Expression<Func<PazarYeriSiparis, PazarYeriSiparisRes>> ToDto()
        => entity => new PazarYeriSiparisRes
        {
            Id = entity.Id,
            Platform = entity.Platform,
            PaketId = entity.PaketId,
            SiparisNo = entity.SiparisNo,
            KaynakUygulama = entity.KaynakUygulama,
            Durum = entity.Durum,
            TeslimatModeli = entity.TeslimatModeli,
            MusteriAdi = entity.MusteriAdi,
            MusteriTelefonu = entity.MusteriTelefonu,
            AramaKodu = entity.AramaKodu,
            TeslimatAdresi = entity.TeslimatAdresi,
            MusteriNotu = entity.MusteriNotu,
            KalemOzeti = entity.KalemOzeti,
            ToplamTutar = entity.ToplamTutar,
            TeslimatTutari = entity.TeslimatTutari,
            OdemeYontemi = entity.OdemeYontemi,
            SiparisTarihi = entity.SiparisTarihi,
        };
    /// <summary>
    /// The request DTO is not mapped onto the entity. New orders in this class are built by
    /// DisPaketEkleAsync.
    /// </summary>
    protected override Task ToEntityAsync(ref PazarYeriSiparis entity, PazarYeriAyarReq dto) => Task.CompletedTask;
}
