/*
 * Keeps the kitchen display queue for bill items. KuyrugaAlAsync creates a waiting record at a
 * chosen station. The status methods move a record only along the GecerliGecisler table.
 * KuyruktanCikarAsync cancels a record while the table still allows it. Each write first commits,
 * then publishes a small event on the Kds channel. The methods that return a result then re-read
 * the record through the ToDto projection.
 */
using System.Linq.Expressions;
using System.Net;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Library.Localization;
using Microsoft.Extensions.Localization;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// KdsOncelikReq is the request type for the base class, so its create and update mapping only ever
/// carries Oncelik.
/// </summary>
public class KdsServisi : MellanexService<RestoranDbContext, KdsKuyruk, KdsOncelikReq, KdsKuyrukRes>, IKdsServisi
{
    // İzinli durum geçişleri: mevcut durum -> geçiş yapılabilecek durumlar.
    private static readonly Dictionary<KdsDurum, KdsDurum[]> GecerliGecisler = new()
    {
        [KdsDurum.Bekliyor]    = [KdsDurum.Hazirlaniyor, KdsDurum.Iptal],
        [KdsDurum.Hazirlaniyor] = [KdsDurum.Hazir, KdsDurum.Iptal],
        [KdsDurum.Hazir]  = [KdsDurum.TeslimEdildi]
    };

    // Bir istasyon ekranında anlamlı, işlemi sürüyor sayılan durumlar.
    private static readonly KdsDurum[] AktifDurumlar = [KdsDurum.Bekliyor, KdsDurum.Hazirlaniyor, KdsDurum.Hazir];

    // Bir kalemin tekrar üretilmesini engelleyen durumlar — IptalEdildi hariç tutuluyor.
    private static readonly KdsDurum[] UretimBaslamisDurumlar = [KdsDurum.Bekliyor, KdsDurum.Hazirlaniyor, KdsDurum.Hazir, KdsDurum.TeslimEdildi];

    private readonly IAktifPersonelServisi _aktifPersonelServisi;
    private readonly IOlayYayinServisi _olayYayinServisi;

    public KdsServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer,
        IAktifPersonelServisi aktifPersonelServisi, IOlayYayinServisi olayYayinServisi) : base(context, localizer)
    {
        _aktifPersonelServisi = aktifPersonelServisi;
        _olayYayinServisi = olayYayinServisi;
    }

    /// <summary>
    /// Binds the base-class query helpers, such as GetWhereAsync and GetFirstAsync, to the
    /// KdsKuyruklari set.
    /// </summary>
    protected override Microsoft.EntityFrameworkCore.DbSet<KdsKuyruk> Table => _context.KdsKuyruklari;

    public Task<MellanexResultDto<IEnumerable<KdsKuyrukRes>>> GetAllAsync(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<KdsKuyrukRes> queryOptions) => GetODataResultAsync(queryOptions);

    public Task<MellanexResultDto<IEnumerable<KdsKuyrukRes>>> IstasyonKuyrugunuGetirAsync(Guid istasyonId)
    {
        // Delivered and cancelled records drop off the screen. Higher Oncelik comes first, and
        // ties go to the earliest entry. For example, priority 2 entered at 10:05 is shown before
        // priority 1 entered at 10:00.
        var query = Table.Where(w => w.IstasyonId == istasyonId && AktifDurumlar.Contains(w.Durum) && !w.RowIsDeleted)
            .OrderByDescending(o => o.Oncelik)
            .ThenBy(o => o.KuyrugaGirisTarihi);

        return GetWhereAsync(query);
    }

    /// <summary>
    /// The three wrappers differ only in target status and event name. Calling TeslimEtAsync on a
    /// waiting record returns Conflict, because Bekliyor cannot go straight to TeslimEdildi.
    /// </summary>
    public Task<MellanexResultDto<KdsKuyrukRes>> HazirlamayaBaslaAsync(Guid id) => DurumDegistirAsync(id, KdsDurum.Hazirlaniyor, "HazirlanmayaBasladi");

    public Task<MellanexResultDto<KdsKuyrukRes>> HazirlandiAsync(Guid id) => DurumDegistirAsync(id, KdsDurum.Hazir, "Hazirlandi");

    public Task<MellanexResultDto<KdsKuyrukRes>> TeslimEtAsync(Guid id) => DurumDegistirAsync(id, KdsDurum.TeslimEdildi, "TeslimEdildi");

    public async Task<MellanexResultDto<KdsKuyrukRes>> OncelikDegistirAsync(Guid id, KdsOncelikReq req)
    {
        var status = new MellanexResultDto<KdsKuyrukRes>();
        var kayit = await Table.FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);
        if (kayit is null)
        {
            return status.Set(HttpStatusCode.NotFound, "KDS kuyruk kaydı bulunamadı.");
        }

        kayit.Oncelik = req.Oncelik;
        // Priority edits raise Versiyon just as status changes in DurumDegistirAsync do.
        kayit.Versiyon++;
        await CommitAsync();
        // The event is published only after the commit succeeds, so it always describes saved
        // data.
        await OlayYayinlaAsync(kayit.Id, "OncelikDegisti", kayit);
        // Re-reads through the projection so the caller gets joined names such as table, station
        // and product, not the raw entity.
        return await GetFirstAsync(w => w.Id == id);
    }

    /// <summary>
    /// Adisyona eklenen bir kalem için KDS kuyruğu kaydı oluşturur, kaydeder
    /// ve olayını yayınlar. Ürün mutfakta gösterilmiyorsa veya uygun istasyon
    /// yoksa hiçbir şey yapmaz.
    /// </summary>
    public async Task KuyrugaAlAsync(Guid adisyonKalemId)
    {
        // Only the product's station and display flag are loaded; the result is null when the item
        // id does not exist.
        var adisyonKalem = await _context.AdisyonKalemleri.Where(w => w.Id == adisyonKalemId).Select(s => new { s.Urun.KdsIstasyonId, s.Urun.MutfaktaGosterilsin }).FirstOrDefaultAsync();
        if (adisyonKalem is null || !adisyonKalem.MutfaktaGosterilsin)
        {
            return;
        }

        // The product's own station wins. Otherwise the default station is used, and if there is
        // none the item is not queued at all.
        var istasyonId = adisyonKalem.KdsIstasyonId ?? await VarsayilanIstasyonGetirAsync();
        if (istasyonId is null)
        {
            return;
        }

        // New records start waiting with the default priority; preparation and ready stamps stay
        // empty until DurumDegistirAsync fills them.
        var yeni = new KdsKuyruk
        {
            AdisyonKalemId = adisyonKalemId,
            IstasyonId = istasyonId.Value,
            Durum = KdsDurum.Bekliyor,
            KuyrugaGirisTarihi = DateTime.UtcNow
        };
        await Table.AddAsync(yeni);
        await CommitAsync();
        // yeni.Id is read after the commit, so the event carries the key that was saved.
        await OlayYayinlaAsync(yeni.Id, "KuyrugaGirdi", yeni);
    }

    /// <summary>
    /// Üründe KDS istasyonu seçilmemişse kullanılan varsayılan: ekranı olan
    /// (EkranVarMi) aktif istasyonlardan sırası en küçük olanı.
    /// </summary>
    private Task<Guid?> VarsayilanIstasyonGetirAsync() => _context.KdsIstasyonlari.Where(w => w.RowIsActive && w.EkranVarMi && !w.RowIsDeleted).OrderBy(o => o.Sira).Select(s => (Guid?)s.Id).FirstOrDefaultAsync();

    /// <summary>
    /// Adisyon kaleminin iptal edilmemiş bir KDS kuyruk kaydı olup olmadığını döner.
    /// </summary>
    public Task<bool> UretimeBaslandiMiAsync(Guid adisyonKalemId) => Table.AnyAsync(w => w.AdisyonKalemId == adisyonKalemId && !w.RowIsDeleted && UretimBaslamisDurumlar.Contains(w.Durum));

    /// <summary>
    /// Adisyon kaleminin kuyruk kaydını, durumu iptale izin veriyorsa
    /// IptalEdildi olarak kapatır; aksi halde sessizce çıkar.
    /// </summary>
    public async Task KuyruktanCikarAsync(Guid adisyonKalemId)
    {
        // Only Bekliyor and Hazirlaniyor list Iptal in the transition table. A ready, delivered or
        // already cancelled record is therefore left unchanged.
        var kayit = await Table.FirstOrDefaultAsync(w => w.AdisyonKalemId == adisyonKalemId && !w.RowIsDeleted);
        if (kayit is null || !GecerliGecisler.TryGetValue(kayit.Durum, out var gecisler) || !gecisler.Contains(KdsDurum.Iptal))
        {
            return;
        }

        kayit.Durum = KdsDurum.Iptal;
        await CommitAsync();
        await OlayYayinlaAsync(kayit.Id, "KuyruktanCikarildi", kayit);
    }

    protected override Task AddValidAsync(MellanexResultDto<KdsKuyrukRes> status, KdsOncelikReq dto) => Task.CompletedTask;

    /// <summary>
    /// Soft delete: the row stays in the table, and every query in this service filters out
    /// RowIsDeleted rows.
    /// </summary>
    protected override void Delete(ref KdsKuyruk entity)
    {
        entity.RowIsDeleted = true;
        entity.RowIsActive = false;
    }

    /// <summary>
    /// Kept as an expression so the navigation chain (item, bill, table, hall, station, staff) can
    /// be translated into one database query rather than loaded object by object.
    /// </summary>
    protected override Expression<Func<KdsKuyruk, KdsKuyrukRes>> ToDto() => entity => new KdsKuyrukRes
    {
        Id = entity.Id,
        AdisyonKalemId = entity.AdisyonKalemId,
        AdisyonId = entity.AdisyonKalem.AdisyonId,
        AdisyonNo = entity.AdisyonKalem.Adisyon.AdisyonNo,
        SatisTipi = entity.AdisyonKalem.Adisyon.SatisTipi,
        MasaNo = entity.AdisyonKalem.Adisyon.Masa.MasaNo,
        SalonAdi = entity.AdisyonKalem.Adisyon.Masa.Salon.Ad,
        IstasyonId = entity.IstasyonId,
        IstasyonAdi = entity.Istasyon.Ad,
        UrunAdi = entity.AdisyonKalem.Urun.Ad,
        Miktar = entity.AdisyonKalem.Miktar,
        MutfakNotu = entity.AdisyonKalem.MutfakNotu,
        Durum = entity.Durum,
        Oncelik = entity.Oncelik,
        KuyrugaGirisTarihi = entity.KuyrugaGirisTarihi,
        HazirlamayaBaslamaTarihi = entity.HazirlamayaBaslamaTarihi,
        HazirTarihi = entity.HazirTarihi,
        HazirlayanPersonelAdi = entity.HazirlayanPersonel.Ad + " " + entity.HazirlayanPersonel.Soyad,
        Secenekler = entity.AdisyonKalem.Secenekler.Select(s => s.UrunSecenek.Ad)
    };

    /// <summary>
    /// Only priority is copied from the request; status and timestamps change only through the
    /// dedicated methods.
    /// </summary>
    protected override Task ToEntityAsync(ref KdsKuyruk entity, KdsOncelikReq dto)
    {
        entity.Oncelik = dto.Oncelik;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Shared path for every status change: load, check the transition, stamp, commit, publish,
    /// re-read. For example, Bekliyor to Hazirlaniyor records the active staff member and start
    /// time. Hazir only sets HazirTarihi.
    /// </summary>
    private async Task<MellanexResultDto<KdsKuyrukRes>> DurumDegistirAsync(Guid id, KdsDurum yeniDurum, string olayTipi)
    {
        var status = new MellanexResultDto<KdsKuyrukRes>();
        var kayit = await Table.FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);
        if (kayit is null)
        {
            return status.Set(HttpStatusCode.NotFound, "KDS kuyruk kaydı bulunamadı.");
        }

        // TeslimEdildi and Iptal have no key in the table, so any change from them fails here with
        // 409.
        if (!GecerliGecisler.TryGetValue(kayit.Durum, out var gecisler) || !gecisler.Contains(yeniDurum))
        {
            return status.Set(HttpStatusCode.Conflict, "Geçersiz KDS durum geçişi.");
        }

        // The staff id is fetched for every transition but stored only when preparation starts.
        var aktifPersonelId = await _aktifPersonelServisi.IdGetirAsync();
        // One timestamp is taken so every field stamped in this call carries the same time.
        var simdi = DateTime.UtcNow;

        kayit.Durum = yeniDurum;
        kayit.Versiyon++;

        if (yeniDurum == KdsDurum.Hazirlaniyor)
        {
            kayit.HazirlayanPersonelId = aktifPersonelId;
            kayit.HazirlamayaBaslamaTarihi = simdi;
        }
        else if (yeniDurum == KdsDurum.Hazir)
        {
            kayit.HazirTarihi = simdi;
        }
        else if (yeniDurum == KdsDurum.TeslimEdildi)
        {
            kayit.TeslimTarihi = simdi;
        }

        await CommitAsync();
        await OlayYayinlaAsync(kayit.Id, olayTipi, kayit);
        return await GetFirstAsync(w => w.Id == id);
    }

    /// <summary>
    /// Publishes five fields of the record instead of the entity itself, under the Kds channel and
    /// the type name KdsKuyruk.
    /// </summary>
    private Task OlayYayinlaAsync(Guid kuyrukId, string olayTipi, KdsKuyruk kayit) =>
        _olayYayinServisi.YayinlaAsync(OlayKanal.Kds, nameof(KdsKuyruk), kuyrukId, olayTipi,
            new { kayit.Id, kayit.AdisyonKalemId, kayit.IstasyonId, kayit.Durum, kayit.Oncelik });
}
