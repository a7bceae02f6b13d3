/*
 * Records stock movements and keeps each stock item's current quantity, average cost and batches
 * in step with them. Manual movements, single and bulk counts, recipe deductions and returns for
 * ticket items all build their StokHareket rows through one helper, which also overwrites the
 * item's quantity and bumps its version. Batch bookkeeping goes to a lazily created
 * StokPartiYoneticisi on the same context, so its pending changes are saved by the same
 * CommitAsync. Change events are published only after that commit succeeds. Retail paths instead
 * add TicariStokHareket rows for products and leave stock items untouched.
 */
using System.Linq.Expressions;
using System.Net;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.EFCore.Extensions;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Domain.Hesaplamalar.Stok;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Stok;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Builds on the shared CRUD base, which supplies _context, CommitAsync, GetFirstAsync and the
/// OData query, and uses this class's Table, Delete and ToDto overrides.
/// </summary>
public class StokServisi : MellanexService<RestoranDbContext, StokHareket, StokHareketReq, StokHareketRes>, IStokServisi
{
    private readonly ILisansModulDenetleyici _lisansModulDenetleyici;

    public StokServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IAktifPersonelServisi aktifPersonelServisi, IYetkiServisi yetkiServisi, IOlayYayinServisi olayYayinServisi, ILisansModulDenetleyici lisansModulDenetleyici) : base(context, localizer)
    {
        _lisansModulDenetleyici = lisansModulDenetleyici;
        _aktifPersonelServisi = aktifPersonelServisi;
        _yetkiServisi = yetkiServisi;
        _olayYayinServisi = olayYayinServisi;
    }

    private readonly IAktifPersonelServisi _aktifPersonelServisi;
    private readonly IYetkiServisi _yetkiServisi;
    private readonly IOlayYayinServisi _olayYayinServisi;
    private const string PerakendeSatisAciklama = "Perakende satış";
    private const string PerakendeIadeAciklama = "Perakende iade";
    /// <summary>
    /// Created on first use and reused for the service's lifetime, so every batch change lands on
    /// the same context and is saved by the next CommitAsync.
    /// </summary>
    private StokPartiYoneticisi? _partiler;
    private StokPartiYoneticisi Partiler => _partiler ??= new StokPartiYoneticisi(_context);
    protected override DbSet<StokHareket> Table => _context.StokHareketleri;

    /// <summary>
    /// Sign applied to a movement's quantity: +1 adds stock and -1 removes it. Sayim has no entry,
    /// so looking it up would throw; counts compute their own signed delta instead, and
    /// HareketOlusturAsync rejects Sayim before the lookup.
    /// </summary>
    private static readonly Dictionary<StokHareketTipi, int> MiktarYonu = new()
    {
        [StokHareketTipi.Giris] = 1,
        [StokHareketTipi.Iade] = 1,
        [StokHareketTipi.Cikis] = -1,
        [StokHareketTipi.Fire] = -1
    };

    public Task<MellanexResultDto<IEnumerable<StokHareketRes>>> GetAllAsync(ODataQueryOptions<StokHareketRes> queryOptions)
    {
        return GetODataResultAsync(queryOptions);
    }

    /// <summary>
    /// Validates the request, applies the movement to the tracked stock item, adds batch and price
    /// updates, saves everything in one commit, publishes events and returns the saved row through
    /// the DTO projection. Every rejection happens before any entity is changed, so a failed
    /// request leaves nothing pending.
    /// </summary>
    public async Task<MellanexResultDto<StokHareketRes>> HareketOlusturAsync(StokHareketReq req)
    {
        MellanexResultDto<StokHareketRes> status = new();
        if (req.HareketTipi == StokHareketTipi.Sayim)
        {
            return status.Set(HttpStatusCode.BadRequest, "Sayım hareketi için sayım uç noktası kullanılmalıdır.");
        }

        if (req.HareketTipi == StokHareketTipi.Iade)
        {
            return status.Set(HttpStatusCode.BadRequest, "İade hareketi yalnızca kalem iptali üzerinden oluşur.");
        }

        if (req.Miktar <= 0)
        {
            return status.Set(HttpStatusCode.BadRequest, "Miktar sıfırdan büyük olmalıdır.");
        }

        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId == null)
        {
            return status.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");
        }

        StokKalem? stokKalem = await _context.StokKalemleri.FirstOrDefaultAsync(w => w.Id == req.StokKalemId && !w.RowIsDeleted);
        if (stokKalem == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Stok kalemi bulunamadı.");
        }

        // Example: an item holding 10 with an outgoing (Cikis) request of 4 gives 10 + (-1 × 4) =
        // 6. A request of 12 gives -2, which returns Conflict.
        int yon = MiktarYonu[req.HareketTipi];
        decimal yeniMiktar = stokKalem.MevcutMiktar + yon * req.Miktar;
        if (yeniMiktar < 0)
        {
            return status.Set(HttpStatusCode.Conflict, "Stok miktarı yetersiz.");
        }

        string? partiHatasi = PartiHatasi(stokKalem, req);
        if (partiHatasi != null)
        {
            return status.Set(HttpStatusCode.BadRequest, partiHatasi);
        }

        // Must run before HareketOlustur, because Hesapla needs the quantity held before the entry
        // and HareketOlustur overwrites MevcutMiktar.
        if (req.HareketTipi == StokHareketTipi.Giris)
        {
            stokKalem.OrtalamaMaliyet = AgirlikliOrtalamaMaliyet.Hesapla(stokKalem.MevcutMiktar, stokKalem.OrtalamaMaliyet, req.Miktar, req.BirimFiyat);
        }

        // HareketOlustur stores the current quantity as OncekiMiktar and then sets the item to
        // yeniMiktar, so both values on the row describe this change.
        StokHareket hareket = HareketOlustur(stokKalem, personelId.Value, req.HareketTipi, KaynakBelirle(req.HareketTipi, req.TedarikciId), req.Miktar, yeniMiktar, req.BirimFiyat, req.Aciklama);
        hareket.TedarikciId = req.TedarikciId;
        // Only entries open a batch. The manager returns the batch id stored on the movement;
        // every other type gets null.
        hareket.StokPartiId = req.HareketTipi == StokHareketTipi.Giris ? await Partiler.GirisAsync(stokKalem, req.Miktar, req.BirimFiyat, req.PartiNo, req.SonKullanmaTarihi) : null;
        // For outgoing movements the batch manager is called with the item after its quantity has
        // already been lowered.
        if (yon < 0)
        {
            await Partiler.EsitleAsync(stokKalem);
        }

        // A zero-priced entry leaves the last purchase price unchanged, so Maliyet can still fall
        // back to a real price.
        if (req.HareketTipi == StokHareketTipi.Giris && req.BirimFiyat > 0)
        {
            stokKalem.SonAlisFiyati = req.BirimFiyat;
        }

        // The movement, the item changes and the batch changes are all saved together. Events go
        // out only after the save, and the result is read back by id.
        await Table.AddAsync(hareket);
        await CommitAsync();
        await StokOlaylariniYayinlaAsync(stokKalem, hareket);
        return await GetFirstAsync(w => w.Id == hareket.Id);
    }

    /// <summary>Giriş hareketinde parti bilgisi zorunluluğu ve son kullanma tarihi kontrolü.</summary>
    private static string? PartiHatasi(StokKalem kalem, StokHareketReq req)
    {
        // Checks apply only to entries on batch-tracked items. Every other combination passes.
        if (req.HareketTipi != StokHareketTipi.Giris || !kalem.PartiTakipli)
        {
            return null;
        }

        if (string.IsNullOrWhiteSpace(req.PartiNo))
        {
            return "Parti takipli kalemde giriş için parti numarası zorunludur.";
        }

        // Compares UTC calendar dates, so a batch that expires today is still accepted. A missing
        // expiry date is also accepted.
        return req.SonKullanmaTarihi.HasValue && req.SonKullanmaTarihi.Value.Date < DateTime.UtcNow.Date ? "Son kullanma tarihi geçmiş bir parti girilemez." : null;
    }

    /// <summary>
    /// Unit cost used for counts and recipe movements: the average cost when it is positive,
    /// otherwise the last purchase price.
    /// </summary>
    private static decimal Maliyet(StokKalem kalem) => kalem.OrtalamaMaliyet > 0 ? kalem.OrtalamaMaliyet : kalem.SonAlisFiyati;

    /// <summary>
    /// Sets one item to a counted quantity. Zero is accepted, and unlike the bulk path a movement
    /// is written even when the count matches the stored quantity.
    /// </summary>
    public async Task<MellanexResultDto<StokHareketRes>> SayimGirAsync(StokSayimReq req)
    {
        MellanexResultDto<StokHareketRes> status = new();
        if (req.SayilanMiktar < 0)
        {
            return status.Set(HttpStatusCode.BadRequest, "Miktar sıfırdan büyük olmalıdır.");
        }

        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId == null)
        {
            return status.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");
        }

        StokKalem? stokKalem = await _context.StokKalemleri.FirstOrDefaultAsync(w => w.Id == req.StokKalemId && !w.RowIsDeleted);
        if (stokKalem == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Stok kalemi bulunamadı.");
        }

        // Example: stored 10, counted 7 gives delta -3. The row records Miktar 3 and SonrakiMiktar
        // 7, and the signed -3 goes to the batch manager.
        decimal delta = req.SayilanMiktar - stokKalem.MevcutMiktar;
        decimal fark = Math.Abs(delta);
        StokHareket hareket = HareketOlustur(stokKalem, personelId.Value, StokHareketTipi.Sayim, StokHareketKaynak.Sayim, fark, req.SayilanMiktar, Maliyet(stokKalem), req.Aciklama);
        await Partiler.SayimFazlasiAsync(stokKalem, delta);
        await Table.AddAsync(hareket);
        await CommitAsync();
        await StokOlaylariniYayinlaAsync(stokKalem, hareket);
        return await GetFirstAsync(w => w.Id == hareket.Id);
    }

    /// <summary>
    /// Lists active, undeleted items at or below their critical level, ordered by name. An empty
    /// result comes back with NoContent and an empty list.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<StokKalemRes>>> KritikSeviyedekileriGetirAsync()
    {
        List<StokKalemRes> kayitlar = await _context.StokKalemleri
            .Where(w => w.RowIsActive && !w.RowIsDeleted && w.MevcutMiktar <= w.KritikSeviye)
            .OrderBy(o => o.Ad)
            .Select(s => new StokKalemRes
            {
                Id = s.Id,
                Ad = s.Ad,
                Birim = s.Birim,
                MevcutMiktar = s.MevcutMiktar,
                KritikSeviye = s.KritikSeviye,
                SonAlisFiyati = s.SonAlisFiyati,
                KritikSeviyedeMi = true,
                Aktif = s.RowIsActive
            }).ToListAsync();

        MellanexResultDto<IEnumerable<StokKalemRes>> status = new() { Result = kayitlar };
        if (kayitlar.Count == 0)
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    /// <summary>
    /// Returns the count sheet for all active items. Stored quantities and critical levels are
    /// shown only to staff with the sayim-farki scope.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<StokSayimSatiriRes>>> SayimListesiGetirAsync()
    {
        PersonelRes? personel = await _aktifPersonelServisi.GetirAsync();
        // With no current staff record, the check uses the Garson role and no role definition.
        bool farkGorunur = await _yetkiServisi.PersonelYetkiliMiAsync(personel?.Rol ?? PersonelRol.Garson, personel?.RolTanimiId, "kapsam.sayim-farki");
        List<StokSayimSatiriRes> kayitlar = await _context.StokKalemleri
            .Where(w => w.RowIsActive && !w.RowIsDeleted)
            .OrderBy(o => o.Ad)
            .Select(s => new StokSayimSatiriRes
            {
                StokKalemId = s.Id,
                StokKalemAdi = s.Ad,
                Birim = s.Birim,
                Barkod = s.Barkod,
                PaketIciAdet = s.PaketIciAdet,
                MevcutMiktar = farkGorunur ? s.MevcutMiktar : null,
                KritikSeviye = farkGorunur ? s.KritikSeviye : null,
                KritikSeviyedeMi = farkGorunur && s.MevcutMiktar <= s.KritikSeviye,
                FarkGorunurMu = farkGorunur,
                SonSayimTarihi = _context.StokHareketleri.Where(h => h.StokKalemId == s.Id && h.HareketTipi == StokHareketTipi.Sayim && !h.RowIsDeleted).Max(h => (DateTime?)h.RowCreatedDate)
            }).ToListAsync();

        MellanexResultDto<IEnumerable<StokSayimSatiriRes>> status = new() { Result = kayitlar };
        if (kayitlar.Count == 0)
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    /// <summary>
    /// Applies a multi-item count as one StokSayimi with its movements in a single commit. The
    /// request is rejected as a whole before any change if a row is negative or any item is
    /// missing.
    /// </summary>
    public async Task<MellanexResultDto<StokTopluSayimRes>> TopluSayimGirAsync(StokTopluSayimReq req)
    {
        MellanexResultDto<StokTopluSayimRes> status = new();
        if (req.Satirlar.Count == 0)
        {
            return status.Set(HttpStatusCode.BadRequest, "Sayımda en az bir stok kalemi bulunmalıdır.");
        }

        if (req.Satirlar.Any(w => w.SayilanMiktar < 0))
        {
            return status.Set(HttpStatusCode.BadRequest, "Miktar sıfırdan büyük olmalıdır.");
        }

        PersonelRes? personel = await _aktifPersonelServisi.GetirAsync();
        if (personel == null)
        {
            return status.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");
        }

        Guid personelId = personel.Id;
        // Duplicate ids are collapsed before the lookup, so a count mismatch means at least one id
        // is missing or deleted. Duplicate rows are still applied one by one: with an item at 10
        // and two rows of 8, the first gives delta -2 and the second sees 8 and is skipped.
        List<Guid> kalemIdleri = req.Satirlar.Select(s => s.StokKalemId).Distinct().ToList();
        Dictionary<Guid, StokKalem> kalemler = await _context.StokKalemleri.Where(w => kalemIdleri.Contains(w.Id) && !w.RowIsDeleted).ToDictionaryAsync(k => k.Id);
        if (kalemler.Count != kalemIdleri.Count)
        {
            return status.Set(HttpStatusCode.NotFound, "Stok kalemi bulunamadı.");
        }

        // The count header is added before its rows so each movement can point to it through the
        // navigation, and both are saved by the same commit.
        StokSayimi sayim = new()
        {
            PersonelId = personelId,
            SayimTarihi = DateTime.UtcNow,
            Aciklama = req.Aciklama
        };
        await _context.StokSayimlari.AddAsync(sayim);
        List<StokHareket> hareketler = await SayimSatirlariniUygulaAsync(sayim, req.Satirlar, kalemler, personelId);
        await CommitAsync();
        await SayimOlaylariniYayinlaAsync(hareketler, kalemler);

        // The permission only shapes the response; the count has already been applied and saved.
        // ToplamSatir counts request rows, including duplicates.
        bool farkGorunur = await _yetkiServisi.PersonelYetkiliMiAsync(personel.Rol, personel.RolTanimiId, "kapsam.sayim-farki");
        status.Result = new StokTopluSayimRes
        {
            SayimId = sayim.Id,
            ToplamSatir = req.Satirlar.Count,
            FarkliSatir = farkGorunur ? hareketler.Count : null,
            ToplamFark = farkGorunur ? sayim.ToplamFark : null,
            FarkGorunurMu = farkGorunur
        };
        return status;
    }

    /// <summary>
    /// Applies count rows to a StokSayimi supplied by the caller and returns how many movements
    /// were written. Global query filters are bypassed, but deleted items are still excluded, and
    /// rows whose item is not found are dropped silently rather than failing.
    /// </summary>
    public async Task<int> SayimOturumunuUygulaAsync(StokSayimi sayim, IReadOnlyCollection<StokSayimSatiriReq> satirlar, Guid personelId)
    {
        List<Guid> kalemIdleri = satirlar.Select(s => s.StokKalemId).Distinct().ToList();
        Dictionary<Guid, StokKalem> kalemler = await _context.StokKalemleri.IgnoreQueryFilters().Where(w => kalemIdleri.Contains(w.Id) && !w.RowIsDeleted).ToDictionaryAsync(k => k.Id);
        List<StokSayimSatiriReq> eslesen = satirlar.Where(w => kalemler.ContainsKey(w.StokKalemId)).ToList();
        List<StokHareket> hareketler = await SayimSatirlariniUygulaAsync(sayim, eslesen, kalemler, personelId);

        await CommitAsync();
        await SayimOlaylariniYayinlaAsync(hareketler, kalemler);
        return hareketler.Count;
    }

    /// <summary>
    /// Expects every row's item to be present in kalemler; a missing key throws. SayilanSatir
    /// counts the rows passed in, and FarkliSatir counts only the rows that changed stock.
    /// </summary>
    private async Task<List<StokHareket>> SayimSatirlariniUygulaAsync(StokSayimi sayim, IReadOnlyCollection<StokSayimSatiriReq> satirlar, Dictionary<Guid, StokKalem> kalemler, Guid personelId)
    {
        List<StokHareket> hareketler = new();
        foreach (StokSayimSatiriReq satir in satirlar)
        {
            StokHareket? hareket = await SayimSatiriniUygulaAsync(sayim, kalemler[satir.StokKalemId], satir.SayilanMiktar, personelId);
            if (hareket != null)
            {
                hareketler.Add(hareket);
            }
        }

        sayim.SayilanSatir = satirlar.Count;
        sayim.FarkliSatir = hareketler.Count;
        if (hareketler.Count > 0)
        {
            await Table.AddRangeAsync(hareketler);
        }

        return hareketler;
    }

    /// <summary>
    /// A row whose count equals the stored quantity returns null and changes nothing, not even the
    /// version.
    /// </summary>
    private async Task<StokHareket?> SayimSatiriniUygulaAsync(StokSayimi sayim, StokKalem kalem, decimal sayilan, Guid personelId)
    {
        decimal delta = sayilan - kalem.MevcutMiktar;
        if (delta == 0)
        {
            return null;
        }

        // ToplamFark adds absolute differences while TutarEtkisi keeps the sign. Example: delta -3
        // at a cost of 5 adds 3 to ToplamFark and -15 to TutarEtkisi.
        sayim.ToplamFark += Math.Abs(delta);
        sayim.TutarEtkisi += delta * Maliyet(kalem);

        StokHareket hareket = HareketOlustur(kalem, personelId, StokHareketTipi.Sayim, StokHareketKaynak.Sayim, Math.Abs(delta), sayilan, Maliyet(kalem), sayim.Aciklama ?? "Toplu sayım");
        hareket.StokSayimi = sayim;
        await Partiler.SayimFazlasiAsync(kalem, delta);
        return hareket;
    }

    /// <summary>
    /// Each movement is published with the tracked item from the dictionary, which by now holds the
    /// quantity after all rows.
    /// </summary>
    private async Task SayimOlaylariniYayinlaAsync(List<StokHareket> hareketler, Dictionary<Guid, StokKalem> kalemler)
    {
        foreach (StokHareket hareket in hareketler)
        {
            await StokOlaylariniYayinlaAsync(kalemler[hareket.StokKalemId], hareket);
        }
    }

    /// <summary>
    /// Deducts recipe ingredients for a sold ticket item. It does nothing when the stock module is
    /// off under the license.
    /// </summary>
    public Task ReceteDusumuUygulaAsync(Guid adisyonKalemId)
    {
        if (!_lisansModulDenetleyici.ModulAcikMi(LisansModulu.Stok))
        {
            return Task.CompletedTask;
        }
        return ReceteUygulaAsync(adisyonKalemId, StokHareketTipi.Cikis, StokHareketKaynak.Satis);
    }

    /// <summary>
    /// Credits ingredients back only if an earlier sale deduction exists for this ticket item, so
    /// an item that was never deducted is never credited back.
    /// </summary>
    public async Task ReceteIadesiUygulaAsync(Guid adisyonKalemId)
    {
        if (!_lisansModulDenetleyici.ModulAcikMi(LisansModulu.Stok))
        {
            return;
        }
        if (!await ReceteDusumuVarMiAsync(adisyonKalemId))
        {
            return;
        }

        await ReceteUygulaAsync(adisyonKalemId, StokHareketTipi.Iade, StokHareketKaynak.IptalIade);
    }

    private Task<bool> ReceteDusumuVarMiAsync(Guid adisyonKalemId)
    {
        return Table.AnyAsync(w => w.AdisyonKalemId == adisyonKalemId && w.HareketTipi == StokHareketTipi.Cikis
            && w.Kaynak == StokHareketKaynak.Satis && !w.RowIsDeleted);
    }

    /// <summary>
    /// Retail paths skip the license check and record a product-level movement; no stock item
    /// quantity changes.
    /// </summary>
    public Task PerakendeStokCikisUygulaAsync(Guid adisyonKalemId)
    {
        return PerakendeStokUygulaAsync(adisyonKalemId, StokHareketTipi.Cikis, PerakendeSatisAciklama);
    }

    public Task PerakendeStokGirisUygulaAsync(Guid adisyonKalemId)
    {
        return PerakendeStokUygulaAsync(adisyonKalemId, StokHareketTipi.Giris, PerakendeIadeAciklama);
    }

    private async Task PerakendeStokUygulaAsync(Guid adisyonKalemId, StokHareketTipi hareketTipi, string aciklama)
    {
        // A missing ticket item is ignored silently.
        var kalem = await _context.AdisyonKalemleri.Where(w => w.Id == adisyonKalemId).Select(s => new { s.UrunId, s.Miktar, s.BirimFiyat, s.EkleyenPersonelId }).FirstOrDefaultAsync();
        if (kalem == null)
        {
            return;
        }

        // For a missing product, FirstOrDefaultAsync yields false, so the method returns the same
        // way as for an untracked product.
        bool stokTakipli = await _context.Urunler.Where(w => w.Id == kalem.UrunId).Select(s => s.StokTakipli).FirstOrDefaultAsync();
        if (!stokTakipli)
        {
            return;
        }

        _context.TicariStokHareketleri.Add(new TicariStokHareket
        {
            UrunId = kalem.UrunId,
            BelgeId = null,
            HareketTipi = hareketTipi,
            Miktar = kalem.Miktar,
            BirimFiyat = kalem.BirimFiyat,
            Tarih = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified),
            PersonelId = kalem.EkleyenPersonelId,
            Aciklama = aciklama
        });
        await CommitAsync();
    }

    /// <summary>
    /// No extra checks when the base add path is used.
    /// </summary>
    protected override Task AddValidAsync(MellanexResultDto<StokHareketRes> status, StokHareketReq dto)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Soft delete: the row stays and is marked deleted and inactive.
    /// </summary>
    protected override void Delete(ref StokHareket entity)
    {
        entity.RowIsDeleted = true;
        entity.RowIsActive = false;
    }

    /// <summary>
    /// Projection used to shape the movements that are returned. The staff name is first and last
    /// name joined by a space.
    /// </summary>
    protected override Expression<Func<StokHareket, StokHareketRes>> ToDto()
    {
        return entity => new StokHareketRes
        {
            Id = entity.Id,
            StokKalemId = entity.StokKalemId,
            StokKalemAdi = entity.StokKalem.Ad,
            Birim = entity.StokKalem.Birim,
            PersonelId = entity.PersonelId,
            PersonelAdi = entity.Personel.Ad + " " + entity.Personel.Soyad,
            TedarikciId = entity.TedarikciId,
            TedarikciAdi = entity.Tedarikci.Ad,
            AdisyonKalemId = entity.AdisyonKalemId,
            HareketTipi = entity.HareketTipi,
            Kaynak = entity.Kaynak,
            Miktar = entity.Miktar,
            BirimFiyat = entity.BirimFiyat,
            OncekiMiktar = entity.OncekiMiktar,
            SonrakiMiktar = entity.SonrakiMiktar,
            Aciklama = entity.Aciklama,
            HareketTarihi = entity.RowCreatedDate
        };
    }

    /// <summary>
    /// Copies only the request's own fields; quantities before and after, source and batch are set
    /// only by the methods above.
    /// </summary>
    protected override Task ToEntityAsync(ref StokHareket entity, StokHareketReq dto)
    {
        entity.StokKalemId = dto.StokKalemId;
        entity.HareketTipi = dto.HareketTipi;
        entity.Miktar = dto.Miktar;
        entity.BirimFiyat = dto.BirimFiyat;
        entity.TedarikciId = dto.TedarikciId;
        entity.Aciklama = dto.Aciklama;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Example: an entry with a supplier is a purchase (Alim). An entry without one, or any other
    /// type, is manual.
    /// </summary>
    private static StokHareketKaynak KaynakBelirle(StokHareketTipi hareketTipi, Guid? tedarikciId)
    {
        return hareketTipi == StokHareketTipi.Giris && tedarikciId.HasValue ? StokHareketKaynak.Alim : StokHareketKaynak.Manuel;
    }

    /// <summary>
    /// Creates the row and changes the item in the same step: it stores the old quantity, writes
    /// the new one and bumps Versiyon. Anything that needs the pre-movement quantity must run
    /// before this call.
    /// </summary>
    private static StokHareket HareketOlustur(StokKalem stokKalem, Guid personelId, StokHareketTipi hareketTipi, StokHareketKaynak kaynak, decimal miktar, decimal sonrakiMiktar, decimal birimFiyat, string? aciklama)
    {
        StokHareket hareket = new()
        {
            StokKalemId = stokKalem.Id,
            PersonelId = personelId,
            HareketTipi = hareketTipi,
            Kaynak = kaynak,
            Miktar = miktar,
            BirimFiyat = birimFiyat,
            OncekiMiktar = stokKalem.MevcutMiktar,
            SonrakiMiktar = sonrakiMiktar,
            Aciklama = aciklama
        };

        stokKalem.MevcutMiktar = sonrakiMiktar;
        stokKalem.Versiyon++;
        return hareket;
    }

    /// <summary>
    /// Turns each recipe line of the ticket item's product into one movement on its stock item, all
    /// saved in one commit. Missing ticket items, products without recipes and unconvertible lines
    /// produce nothing.
    /// </summary>
    private async Task ReceteUygulaAsync(Guid adisyonKalemId, StokHareketTipi hareketTipi, StokHareketKaynak kaynak)
    {
        var kalem = await _context.AdisyonKalemleri.Where(w => w.Id == adisyonKalemId).Select(s => new { s.Id, s.UrunId, s.Miktar, s.EkleyenPersonelId }).FirstOrDefaultAsync();
        if (kalem == null)
        {
            return;
        }

        // Deleted recipe lines are excluded. Stock items are loaded with the recipe lines so their
        // quantities can be updated in place.
        List<UrunRecete> receteler = await _context.UrunReceteleri.Where(w => w.UrunId == kalem.UrunId && !w.RowIsDeleted).Include(i => i.StokKalem).ToListAsync();
        if (receteler.Count == 0)
        {
            return;
        }

        int yon = MiktarYonu[hareketTipi];
        List<(StokKalem Kalem, StokHareket Hareket)> hareketler = new();
        foreach (UrunRecete dto in receteler)
        {
            StokKalem? receteKalemi = dto.StokKalem;
            if (receteKalemi == null)
            {
                continue;
            }

            // A null factor means the recipe unit cannot be expressed in the item's unit, and that
            // line is skipped. Example: if Cevir returns 0.2 and the ticket item quantity is 3,
            // the movement is 0.6.
            decimal? katsayi = BirimDonusturucu.Cevir(dto.Miktar, dto.Birim, receteKalemi.Birim, receteKalemi.PaketIciAdet);
            if (!katsayi.HasValue)
            {
                continue;
            }

            decimal birBirimMiktar = katsayi.Value * kalem.Miktar;
            // The new quantity is used as computed, even if it falls below zero.
            decimal sonraki = receteKalemi.MevcutMiktar + yon * birBirimMiktar;
            // The movement is credited to the staff member who added the ticket item and has no
            // description.
            StokHareket hareket = HareketOlustur(receteKalemi, kalem.EkleyenPersonelId, hareketTipi, kaynak, birBirimMiktar, sonraki, Maliyet(receteKalemi), null);
            hareket.AdisyonKalemId = kalem.Id;
            if (yon < 0)
            {
                await Partiler.EsitleAsync(receteKalemi);
            }

            await Table.AddAsync(hareket);
            hareketler.Add((receteKalemi, hareket));
        }

        // Events are collected during the loop and published only after the single save.
        await CommitAsync();
        foreach ((StokKalem Kalem, StokHareket Hareket) kayit in hareketler)
        {
            await StokOlaylariniYayinlaAsync(kayit.Kalem, kayit.Hareket);
        }
    }

    /// <summary>
    /// Publishes every movement on the Pos channel. A second event follows whenever the resulting
    /// quantity is at or below the critical level, including after an increase that still leaves it
    /// there.
    /// </summary>
    private async Task StokOlaylariniYayinlaAsync(StokKalem stokKalem, StokHareket hareket)
    {
        await _olayYayinServisi.YayinlaAsync(OlayKanal.Pos, "StokKalem", stokKalem.Id, "StokHareketiOlustu", new { stokKalem.Id, stokKalem.Ad, hareket.HareketTipi, hareket.Miktar, stokKalem.MevcutMiktar });
        if (stokKalem.MevcutMiktar <= stokKalem.KritikSeviye)
        {
            await _olayYayinServisi.YayinlaAsync(OlayKanal.Pos, "StokKalem", stokKalem.Id, "KritikStokSeviyesi", new { stokKalem.Id, stokKalem.Ad, stokKalem.MevcutMiktar, stokKalem.KritikSeviye });
        }
    }
}
