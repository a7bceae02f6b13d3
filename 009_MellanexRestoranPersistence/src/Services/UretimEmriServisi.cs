/*
 * Manages production orders on top of the generic restaurant CRUD base, supplying the table, the
 * response projection and the request mapping. TamamlaAsync completes an order. It first checks
 * the order, its active components, the current staff member and the product item. Then, in one
 * transaction, it deducts each component's consumption, adds the ordered quantity to the product
 * item, records a stock movement for every change and marks the order produced. The
 * StokUygulandiMi flag set there blocks a second completion and is what lets ToEntityAsync keep a
 * produced status.
 */
using System.Linq.Expressions;
using System.Net;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Extensions;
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

public class UretimEmriServisi(
    RestoranDbContext context,
    IStringLocalizer<MellanexResource> localizer,
    IOlayYayinServisi olayYayinServisi,
    IAktifPersonelServisi aktifPersonelServisi)
    : RestoranCrudServisi<UretimEmri, UretimEmriReq, UretimEmriRes>(context, localizer, olayYayinServisi), IUretimEmriServisi
{
    private readonly IAktifPersonelServisi _aktifPersonelServisi = aktifPersonelServisi;

    protected override DbSet<UretimEmri> Table => _context.UretimEmirleri;

    /// <summary>
    /// Üretim emrini tamamlar: bileşenleri stoktan düşer, mamulü stoğa ekler, durumu üretildi yapar.
    /// </summary>
    public async Task<MellanexResultDto<UretimEmriRes>> TamamlaAsync(Guid id)
    {
        MellanexResultDto<UretimEmriRes> sonuc = new();
        UretimEmri? emir = await _context.UretimEmirleri.FirstOrDefaultAsync(e => e.Id == id && !e.RowIsDeleted);
        if (emir is null)
            return sonuc.Set(HttpStatusCode.NotFound, "Üretim emri bulunamadı.");

        // Either marker means stock was already applied, so a repeated call is refused instead of
        // deducting twice.
        if (emir.StokUygulandiMi || emir.Durum == UretimDurumu.Uretildi)
            return sonuc.Set(HttpStatusCode.Conflict, "Bu üretim emri zaten üretildi; stok yeniden düşülemez.");

        List<UretimBilesen> bilesenler = await _context.UretimBilesenleri
            .Include(b => b.StokKalem)
            .Where(b => b.UretimEmriId == id && b.RowIsActive && !b.RowIsDeleted)
            .ToListAsync();

        if (bilesenler.Count == 0)
            return sonuc.Set(HttpStatusCode.BadRequest, "Üretim emrinde bileşen tanımlı değil.");

        // Every stock movement records the staff member, so completion is refused without one.
        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId is null)
            return sonuc.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");

        StokKalem? mamul = await _context.StokKalemleri
            .FirstOrDefaultAsync(s => s.Id == emir.MamulStokKalemId && !s.RowIsDeleted);
        if (mamul is null)
            return sonuc.Set(HttpStatusCode.NotFound, "Stok kalemi bulunamadı.");

        await using IDbContextTransaction tx = await _context.Database.BeginTransactionAsync();

        // 1) Gerekli hareketler (düşüm)
        foreach (UretimBilesen b in bilesenler)
        {
            // A component whose stock item did not load is skipped and consumes nothing.
            if (b.StokKalem is null)
                continue;
            // Per-unit component quantity times order quantity. At 0.5 per unit for an order of
            // 10, it consumes 5. With 3 on hand, sonraki is -2 and the completion is refused.
            decimal tuketilen = b.Miktar * emir.Miktar;
            decimal sonraki = b.StokKalem.MevcutMiktar - tuketilen;
            if (sonraki < 0)
                return sonuc.Set(HttpStatusCode.Conflict, "Stok miktarı yetersiz.");

            // The movement is written before MevcutMiktar is updated because StokHareketYaz reads
            // the current quantity as the previous amount.
            StokHareketYaz(emir.SubeId, b.StokKalem, personelId.Value,
                StokHareketTipi.Cikis, tuketilen, sonraki, "Üretim tüketimi");
            b.StokKalem.MevcutMiktar = sonraki;
        }

        // 2) Mamul girişi
        decimal mamulSonraki = mamul.MevcutMiktar + emir.Miktar;
        StokHareketYaz(emir.SubeId, mamul, personelId.Value,
            StokHareketTipi.Giris, emir.Miktar, mamulSonraki, "Üretim girişi");
        mamul.MevcutMiktar = mamulSonraki;

        emir.Durum = UretimDurumu.Uretildi;
        emir.StokUygulandiMi = true;

        // Movements, quantity changes and the new status are saved in one call and committed
        // together.
        await _context.SaveChangesAsync();
        await tx.CommitAsync();

        // Re-reads the saved order through the inherited GetByIdAsync to build the response.
        return await GetByIdAsync(id);
    }

    /// <summary>
    /// Only queues a movement, and nothing is stored until the caller saves. The unit price is the
    /// item's last purchase price.
    /// </summary>
    private void StokHareketYaz(Guid subeId, StokKalem kalem, Guid personelId, StokHareketTipi tip, decimal miktar,
        decimal sonraki, string aciklama)
    {
        _context.StokHareketleri.Add(new StokHareket
        {
            SubeId = subeId,
            StokKalemId = kalem.Id,
            PersonelId = personelId,
            HareketTipi = tip,
            Kaynak = StokHareketKaynak.Manuel,
            Miktar = miktar,
            BirimFiyat = kalem.SonAlisFiyati,
            OncekiMiktar = kalem.MevcutMiktar,
            SonrakiMiktar = sonraki,
            Aciklama = aciklama
        });
    }

    protected override Expression<Func<UretimEmri, UretimEmriRes>> ToDto()
    {
        return e => new UretimEmriRes
        {
            Id = e.Id,
            MamulStokKalemId = e.MamulStokKalemId,
            MamulAdi = e.MamulStokKalem == null ? null : e.MamulStokKalem.Ad,
            Miktar = e.Miktar,
            Tarih = e.Tarih,
            Durum = e.Durum,
            StokUygulandiMi = e.StokUygulandiMi,
            Aciklama = e.Aciklama,
            Aktif = e.RowIsActive
        };
    }

    protected override Task ToEntityAsync(ref UretimEmri entity, UretimEmriReq dto)
    {
        entity.MamulStokKalemId = dto.MamulStokKalemId;
        entity.Miktar = dto.Miktar;
        // Keeps the clock value but clears its kind.
        entity.Tarih = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified);
        // A client cannot mark an order produced directly. Uretildi with no stock applied is
        // stored as Planlandi, so only TamamlaAsync reaches that state. Once stock is applied, the
        // requested status is taken as given.
        entity.Durum = dto.Durum == UretimDurumu.Uretildi && !entity.StokUygulandiMi
            ? UretimDurumu.Planlandi
            : dto.Durum;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;

        return Task.CompletedTask;
    }
}
