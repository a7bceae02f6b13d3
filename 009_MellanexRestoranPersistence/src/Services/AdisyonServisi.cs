/*
 * Opens, reads and updates restaurant orders, and keeps the matching customer account records in
 * step. Opening an order checks the license module and the active staff member, then finds an open
 * cash session or creates one, checks the table, and adds the order, its main-table link and any
 * customer account change. All of these are saved in one CommitAsync call, and only then is an
 * order event published and the saved order read back. Customer edits follow the same steps:
 * change the tracked entities, commit, publish, then re-read. Queries skip rows marked
 * RowIsDeleted.
 */
using System.Net;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
{
    private readonly IAktifPersonelServisi _aktifPersonelServisi;
    private readonly IAktifCihazServisi _aktifCihazServisi;
    private readonly IKdsServisi _kdsServisi;
    private readonly IStokServisi _stokServisi;
    private readonly IOlayYayinServisi _olayYayinServisi;
    private readonly IFisServisi _fisServisi;
    private readonly IKuryeServisi _kuryeServisi;
    private readonly IKampanyaServisi _kampanyaServisi;
    private readonly ILisansModulDenetleyici _lisansModulDenetleyici;
    private readonly IServiceScopeFactory _kapsamUreticisi;

    public AdisyonServisi(
        RestoranDbContext context,
        IStringLocalizer<MellanexResource> localizer,
        IAktifPersonelServisi aktifPersonelServisi,
        IAktifCihazServisi aktifCihazServisi,
        IKdsServisi kdsServisi,
        IStokServisi stokServisi,
        IOlayYayinServisi olayYayinServisi,
        IFisServisi fisServisi,
        IKuryeServisi kuryeServisi,
        IKampanyaServisi kampanyaServisi,
        ILisansModulDenetleyici lisansModulDenetleyici,
        IServiceScopeFactory kapsamUreticisi) : base(context, localizer)
    {
        _aktifPersonelServisi = aktifPersonelServisi;
        _aktifCihazServisi = aktifCihazServisi;
        _kdsServisi = kdsServisi;
        _stokServisi = stokServisi;
        _olayYayinServisi = olayYayinServisi;
        _fisServisi = fisServisi;
        _kuryeServisi = kuryeServisi;
        _kampanyaServisi = kampanyaServisi;
        _lisansModulDenetleyici = lisansModulDenetleyici;
        _kapsamUreticisi = kapsamUreticisi;
    }

    /// <summary>
    /// The inherited query and create helpers work on this set, so GetFirstAsync and
    /// GetODataResultAsync read orders.
    /// </summary>
    protected override DbSet<Adisyon> Table => _context.Adisyonlar;

    public Task<MellanexResultDto<IEnumerable<AdisyonRes>>> GetAllAsync(ODataQueryOptions<AdisyonRes> queryOptions) =>
        GetODataResultAsync(queryOptions);

    /// <summary>
    /// A soft-deleted order is treated like a missing one, so its result is null.
    /// </summary>
    public Task<MellanexResultDto<AdisyonRes>> GetByIdAsync(Guid id) =>
        GetFirstAsync(w => w.Id == id && !w.RowIsDeleted);

    public Task<MellanexResultDto<IEnumerable<AdisyonRes>>> AcikAdisyonlariGetirAsync()
    {
        // Returns open orders with the oldest opening time first.
        IQueryable<Adisyon> query = Table
            .Where(w => w.Durum == AdisyonDurum.Acik && !w.RowIsDeleted)
            .OrderBy(o => o.AcilisTarihi);

        return GetWhereAsync(query);
    }

    public async Task<MellanexResultDto<AdisyonDetayRes>> DetayGetirAsync(Guid id)
    {
        MellanexResultDto<AdisyonDetayRes> status = new();

        // Returns NotFound when the order is missing or soft-deleted, before the item and payment
        // queries run.
        MellanexResultDto<AdisyonRes> adisyon = await GetFirstAsync(w => w.Id == id && !w.RowIsDeleted);
        if (adisyon.Result == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Adisyon bulunamadı.");
        }

        // The item and payment queries are awaited one after the other because both use the same
        // context.
        List<AdisyonKalemRes> kalemler = await KalemSorgusu(id).ToListAsync();
        List<OdemeRes> odemeler = await OdemeSorgusu(id).ToListAsync();

        status.Result = new AdisyonDetayRes
        {
            Adisyon = adisyon.Result,
            Kalemler = kalemler,
            Odemeler = odemeler
        };
        return status;
    }

    /// <summary>
    /// The license and staff checks run first, so a request refused with Forbidden never reaches
    /// the cash-session lookup and writes nothing.
    /// </summary>
    public async Task<MellanexResultDto<AdisyonRes>> AcAsync(AdisyonAcReq req)
    {
        MellanexResultDto<AdisyonRes> status = new();

        LisansModulu gerekenModul = req.SatisTipi == SatisTipi.Paket
            ? LisansModulu.Restoran
            : LisansModulu.Restoran;

        if (!_lisansModulDenetleyici.ModulAcikMi(gerekenModul))
        {
            return status.Set(HttpStatusCode.Forbidden, "Bu modul lisansa dahil degil");
        }

        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (!personelId.HasValue)
        {
            return status.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");
        }

        RaporModulu kasaModulu = req.SatisTipi == SatisTipi.Paket
            ? RaporModulu.Restoran
            : RaporModulu.Restoran;

        // The device id may be null. The first cash-session query then matches only sessions with
        // no device.
        Guid? cihazId = await _aktifCihazServisi.CihazIdGetirAsync();

        // Kasa eşlemesi: önce bu cihazın kasası, yoksa modüldeki diğer açık kasalar
        Guid? kasaOturumId = await _context.KasaOturumlari
            .Where(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted
                        && w.Modul == kasaModulu && w.CihazId == cihazId)
            .Select(s => s.Id)
            .FirstOrDefaultAsync();

        // Only table sales can use another device's session. Other sale types go on to the
        // Conflict check below.
        if (!kasaOturumId.HasValue && req.SatisTipi == SatisTipi.Masa)
        {
            // Paylasimli kasa: masa personelin tezgahindan bagimsizdir
            kasaOturumId = await _context.KasaOturumlari
                .Where(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted && w.Modul == kasaModulu)
                .OrderBy(o => o.CihazId == null)
                .ThenBy(o => o.AcilisTarihi)
                .Select(s => (Guid?)s.Id)
                .FirstOrDefaultAsync();

            if (!kasaOturumId.HasValue)
            {
                // Modülde hiç açık kasa yoksa, aracısız kurulum için otomatik kasa aç

                Guid? aidiyetId = await _context.Set<Cihaz>()
                    .IgnoreQueryFilters()
                    .Where(w => w.Id == cihazId)
                    .Select(s => (CihazUygulamasi?)s.Uygulama)
                    .FirstOrDefaultAsync() == CihazUygulamasi.BossMobil
                    ? null
                    : cihazId;

                // The new session opens with a zero opening amount. It is only added to the
                // context, so it is saved in the same CommitAsync as the order.
                KasaOturum otomatikKasa = new()
                {
                    CihazId = aidiyetId,
                    Modul = kasaModulu,
                    AcanPersonelId = personelId.Value,
                    Durum = KasaOturumDurum.Acik,
                    AcilisTutari = 0,
                    AcilisTarihi = DateTime.UtcNow
                };
                await _context.KasaOturumlari.AddAsync(otomatikKasa);
                kasaOturumId = otomatikKasa.Id;
            }
        }

        // Returns Conflict when no session has been found or created.
        if (!kasaOturumId.HasValue)
        {
            return status.Set(HttpStatusCode.Conflict, "Açık kasa oturumu bulunmuyor.");
        }

        if (req.SatisTipi == SatisTipi.Masa)
        {
            // A non-null result holds the status code and message that are returned in place of
            // the order.
            var masaHata = await MasaUygunlugunuDogrulaAsync(req.MasaId, null);
            if (masaHata.HasValue)
            {
                return status.Set(masaHata.Value.Item1, masaHata.Value.Item2);
            }
        }

        Adisyon adisyon = new()
        {
            KasaOturumId = kasaOturumId.Value,
            MasaId = req.SatisTipi == SatisTipi.Masa ? req.MasaId : null,
            AcanPersonelId = personelId.Value,
            SatisTipi = req.SatisTipi,
            Durum = AdisyonDurum.Acik,
            MisafirSayisi = req.MisafirSayisi < 1 ? (short)1 : req.MisafirSayisi,
            MusteriAdi = Kirp(req.MusteriAdi),
            MusteriTelefon = Kirp(req.MusteriTelefon),
            MusteriAdres = Kirp(req.MusteriAdres),
            Aciklama = req.Aciklama,
            AcilisTarihi = DateTime.UtcNow
        };

        await Table.AddAsync(adisyon);

        // The link row with AnaMasaMi set to true marks the order's main table. Only table sales
        // get one, because MasaId is null for every other sale type.
        if (adisyon.MasaId.HasValue)
        {
            await _context.AdisyonMasalari.AddAsync(new AdisyonMasa
            {
                AdisyonId = adisyon.Id,
                MasaId = adisyon.MasaId.Value,
                AnaMasaMi = true
            });
        }

        await MusteriCarisiniGuncelleAsync(adisyon);

        // The event is published only after the save succeeds. The order is then re-read, so the
        // response matches the stored row.
        await CommitAsync();
        await AdisyonOlayiYayinlaAsync(adisyon, "AdisyonAcildi");
        return await GetByIdAsync(adisyon.Id);
    }

    /* ------------------------- Müşteri / Cari ------------------------- */

    /// <summary>
    /// Telefona göre müşteri carisini açar; cari varsa adını ve adresini günceller.
    /// Değişiklikler çağıranın kaydıyla birlikte yazılır.
    /// </summary>
    private async Task MusteriCarisiniGuncelleAsync(Adisyon adisyon)
    {
        string? telefon = adisyon.MusteriTelefon;
        // Both a phone number and a name are needed. Without either one, nothing changes.
        if (string.IsNullOrEmpty(telefon) || string.IsNullOrEmpty(adisyon.MusteriAdi))
        {
            return;
        }

        Cari? cari = await _context.Cariler
            .FirstOrDefaultAsync(w => w.Tur == CariTuru.Musteri && w.Telefon == telefon && !w.RowIsDeleted);

        if (cari == null)
        {
            await _context.Cariler.AddAsync(new Cari
            {
                Tur = CariTuru.Musteri,
                Ad = adisyon.MusteriAdi,
                Telefon = telefon,
                Adres = adisyon.MusteriAdres
            });
            return;
        }

        // The name is always overwritten. A null address keeps the stored one, so the address on
        // file is never cleared through this path.
        cari.Ad = adisyon.MusteriAdi;
        cari.Adres = adisyon.MusteriAdres ?? cari.Adres;
    }

    public async Task<MellanexResultDto<AdisyonRes>> MusteriBilgisiGuncelleAsync(Guid adisyonId, AdisyonMusteriReq req)
    {
        MellanexResultDto<AdisyonRes> status = new();

        // An order that is not open gives a null result here, which is returned as Conflict.
        Adisyon? adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon == null)
        {
            return status.Set(HttpStatusCode.Conflict, "Adisyon açık durumda değil.");
        }

        adisyon.MusteriAdi = Kirp(req.MusteriAdi);
        adisyon.MusteriTelefon = Kirp(req.MusteriTelefon);
        // Unlike the name and phone, the address is stored without trimming, so blank text stays
        // as it is.
        adisyon.MusteriAdres = req.MusteriAdres;

        // The customer account is written only when the request asks for it. The order fields are
        // saved either way.
        if (req.CariKaydet)
        {
            await MusteriCarisiniGuncelleAsync(adisyon);
        }

        await CommitAsync();
        await AdisyonOlayiYayinlaAsync(adisyon, "AdisyonGuncellendi");
        return await GetByIdAsync(adisyon.Id);
    }

    /// <summary>
    /// Paket sipariş için telefonla müşteri arama.
    /// </summary>
    public async Task<MellanexResultDto<PaketMusteriRes>> PaketMusteriGetirAsync(string telefon)
    {
        MellanexResultDto<PaketMusteriRes> status = new();

        // This is a read-only lookup that is not tracked. The phone number must match exactly,
        // with no trimming.
        Cari? cari = await _context.Cariler
            .AsNoTracking()
            .FirstOrDefaultAsync(w => w.Tur == CariTuru.Musteri && w.Telefon == telefon && !w.RowIsDeleted);

        if (cari == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Müşteri bulunamadı.");
        }

        status.Result = new PaketMusteriRes
        {
            MusteriAdi = cari.Ad,
            MusteriAdres = cari.Adres
        };
        return status;
    }

    /* ------------------------- Yardımcılar ------------------------- */

    private static string? Kirp(string? metin)
    {
        // Null, empty or whitespace-only text becomes null. Other text loses its outer spaces, so
        // " Ali " becomes "Ali".
        return string.IsNullOrWhiteSpace(metin) ? null : metin.Trim();
    }
}
