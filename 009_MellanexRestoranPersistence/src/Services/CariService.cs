using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Cari hesap (müşteri ve tedarikçi) servisi. Bu katman eklemede benzersiz
/// telefon kuralını ve ad, telefon, kod ve vergi numarası üzerinden arama
/// süreçlerini üstlenir.
/// </summary>
public class CariService(
    RestoranDbContext context,
    IStringLocalizer<MellanexResource> localizer,
    IOlayYayinServisi olayYayinServisi,
    IKodUretimServisi kodUretimServisi)
    : RestoranCrudServisi<Cari, CariReq, CariRes>(context, localizer, olayYayinServisi), ICariService
{
    private readonly IKodUretimServisi _kodUretimServisi = kodUretimServisi;

    /// <summary>Cari arama sonucunda sayfalama bilgisi verilmediğinde kullanılan varsayılan sayfa büyüklüğü.</summary>
    private const int VarsayilanSayfaBoyutu = 20;

    /// <summary>Bir seferde döndürülebilecek en çok kayıt sayısı; bundan büyük istekler bu değere indirilir.</summary>
    private const int EnFazlaSayfaBoyutu = 50;

    /// <summary>Carilerin bulunduğu tabloyu verir.</summary>
    protected override DbSet<Cari> Table => _context.Cariler;

    /// <summary>
    /// Tur'a göre cari hesapları arar ve istenen sayfayı toplam kayıt sayısıyla birlikte döndürür.
    /// </summary>
    /// <param name="tur">Müşteri veya tedarikçiden hangisinin aranacağı.</param>
    /// <param name="terim">Ad, telefon, kod veya vergi numarası üzerinde büyük/küçük harf duyarsız arama; boş bırakılırsa tamamı döner.</param>
    /// <param name="sayfa">İstenen sayfa; ilk sayfa 0'dır.</param>
    /// <param name="boyut">Sayfa büyüklüğü; 0 veya negatifse <see cref="VarsayilanSayfaBoyutu"/> kullanılır, <see cref="EnFazlaSayfaBoyutu"/> değeri aşamaz.</param>
    public async Task<MellanexResultDto<CariAramaRes>> AraAsync(CariTuru tur, string? terim, int sayfa, int boyut)
    {
        MellanexResultDto<CariAramaRes> sonuc = new();
        IQueryable<Cari> sorgu = AramaSorgusuKur(tur, terim);

        // A zero or negative size falls back to 20 and anything above 50 is cut to 50, so a
        // request for 200 rows returns at most 50.
        int sayfaBoyutu = boyut <= 0 ? VarsayilanSayfaBoyutu : Math.Min(boyut, EnFazlaSayfaBoyutu);
        // A negative page is treated as the first page; with size 20, page 3 skips 60 rows and
        // takes the next 20.
        int sayfaNo = sayfa < 0 ? 0 : sayfa;

        // The count runs on the same filtered query before ordering and paging, so the total
        // covers every match rather than only the returned page.
        sonuc.Result = new CariAramaRes
        {
            ToplamSayi = await sorgu.CountAsync(),
            Kayitlar = await sorgu
                .OrderBy(o => o.Ad)
                .Skip(sayfaNo * sayfaBoyutu)
                .Take(sayfaBoyutu)
                .Select(ToDto())
                .ToListAsync()
        };
        return sonuc;
    }

    /// <summary>
    /// Sayfalama ve toplam sayımdan önce uygulanacak sorguyu üretir: önce tür ve aktif filtresi, ardından boş olmayan terim için büyük/küçük harf duyarsız (<c>ILIKE</c>) içerme koşulu.
    /// </summary>
    private IQueryable<Cari> AramaSorgusuKur(CariTuru tur, string? terim)
    {
        // A null or whitespace-only term becomes empty after trimming and disables the text
        // filter, returning every active record of the type.
        string arananTerim = (terim ?? string.Empty).Trim();
        // Deleted and inactive records are excluded here, so they never appear in results or in
        // the total.
        IQueryable<Cari> sorgu = Table.Where(w => !w.RowIsDeleted && w.RowIsActive && w.Tur == tur);
        if (arananTerim.Length == 0)
        {
            return sorgu;
        }
        // Code and tax number may be null, so they are checked before matching; name and phone are
        // matched directly. The term is placed between wildcards, so any substring matches.
        return sorgu.Where(w =>
            EF.Functions.ILike(w.Ad, $"%{arananTerim}%") ||
            EF.Functions.ILike(w.Telefon, $"%{arananTerim}%") ||
            (w.Kod != null && EF.Functions.ILike(w.Kod, $"%{arananTerim}%")) ||
            (w.VergiNo != null && EF.Functions.ILike(w.VergiNo, $"%{arananTerim}%")));
    }

    /// <summary>
    /// Aynı türde ve aynı telefonla cari yoksa oluşturma tamamlanır; cari kodu girilmemişse müşteri türü bazlı dizi üzerinden otomatik verilir.
    /// </summary>
    protected override async Task AddValidAsync(MellanexResultDto<CariRes> status, CariReq dto)
    {
        // A code is generated only when none was supplied; a supplied code is used as given.
        if (string.IsNullOrWhiteSpace(dto.Kod))
        {
            // A candidate is rejected if any undeleted record already has it, with query filters
            // ignored so that inactive records also block reuse of their codes.
            dto.Kod = await _kodUretimServisi.SonrakiKoduUretAsync(KodluVarlik.Cari, dto.MusteriTuruId,
                async aday => await Table.IgnoreQueryFilters().AnyAsync(w => w.Kod == aday && !w.RowIsDeleted));
        }
        // This runs after the code is generated; the uniqueness rule covers type and phone
        // together, so the same phone may exist once as a customer and once as a supplier.
        await BenzersizDegilseHataVerAsync(status,
            w => w.Tur == dto.Tur && w.Telefon == dto.Telefon,
            "Bu telefon numarasıyla kayıtlı cari zaten var.");
    }

    /// <summary>Bir carinin ayrıntılı listedeki ve düzenleme penceresindeki görünümünü seçer.</summary>
    protected override Expression<Func<Cari, CariRes>> ToDto() => entity => new()
    {
        Id = entity.Id,
        Tur = entity.Tur,
        Ad = entity.Ad,
        Telefon = entity.Telefon,
        Adres = entity.Adres,
        Kod = entity.Kod,
        MusteriTuruId = entity.MusteriTuruId,
        MusteriTuruAdi = entity.MusteriTuru == null ? null : entity.MusteriTuru.Ad,
        Yetkili = entity.Yetkili,
        Eposta = entity.Eposta,
        VergiDairesi = entity.VergiDairesi,
        VergiNo = entity.VergiNo,
        EFaturaMukellefiMi = entity.EFaturaMukellefiMi,
        GibEtiketi = entity.GibEtiketi,
        AcilisBakiyesi = entity.AcilisBakiyesi,
        RiskLimiti = entity.RiskLimiti,
        VadeGunu = entity.VadeGunu,
        Notlar = entity.Notlar,
        Aktif = entity.RowIsActive
    };

    /// <summary>İstek modelindeki değerleri cari kartına gerçekten uygulanan alanlara taşır.</summary>
    protected override Task ToEntityAsync(ref Cari entity, CariReq dto)
    {
        entity.Tur = dto.Tur;
        entity.Ad = dto.Ad;
        entity.Telefon = dto.Telefon;
        entity.Adres = dto.Adres;
        // A blank code is stored as null rather than an empty string, which keeps it out of the
        // code search.
        entity.Kod = string.IsNullOrWhiteSpace(dto.Kod) ? null : dto.Kod.Trim();
        entity.MusteriTuruId = dto.MusteriTuruId;
        entity.Yetkili = dto.Yetkili;
        entity.Eposta = dto.Eposta;
        entity.VergiDairesi = dto.VergiDairesi;
        entity.VergiNo = dto.VergiNo;
        entity.EFaturaMukellefiMi = dto.EFaturaMukellefiMi;
        // The tag is trimmed, and blank input is stored as null.
        entity.GibEtiketi = string.IsNullOrWhiteSpace(dto.GibEtiketi) ? null : dto.GibEtiketi.Trim();
        entity.AcilisBakiyesi = dto.AcilisBakiyesi;
        entity.RiskLimiti = dto.RiskLimiti;
        entity.VadeGunu = dto.VadeGunu;
        entity.Notlar = dto.Notlar;
        // Active state comes from the request, so an update can deactivate a record and hide it
        // from searches.
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
