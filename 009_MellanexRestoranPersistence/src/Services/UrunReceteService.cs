/*
 * Manages recipe rows that link a product to a stock item with a quantity and unit, on top of the
 * shared restaurant CRUD base. On add, AddValidAsync first rejects a duplicate product and
 * stock-item pair. It then checks that the chosen unit converts to the stock item's own unit and
 * that the quantity suits it. When the request has no unit, both validation and entity mapping
 * fall back to the stock item's unit, read from the database. The response projection also
 * converts the stored quantity into the stock item's unit.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

public class UrunReceteService : RestoranCrudServisi<UrunRecete, UrunReceteReq, UrunReceteRes>,
    IUrunReceteService
{
    public UrunReceteService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi) { }

    protected override DbSet<UrunRecete> Table => _context.UrunReceteleri;

    protected override async Task AddValidAsync(MellanexResultDto<UrunReceteRes> status, UrunReceteReq dto)
    {
        // Aynı ürün + aynı stok kalemi tekrar eklenemez (aktif/pasif ayrımı yok).
        await BenzersizDegilseHataVerAsync(status,
            w => w.UrunId == dto.UrunId && w.StokKalemId == dto.StokKalemId,
            "Bu ürün için aynı stok kalemi zaten tanımlı.");
        // The unit check costs a further query and runs only when the uniqueness check left the
        // status successful.
        if (status.IsSuccess)
            await BirimGecerliDegilseHataVerAsync(status, dto);
    }

    /// <summary>
    /// Matches a soft-deleted row with the same product and stock item; IgnoreQueryFilters lets
    /// rows excluded by the context's query filters still be found.
    /// </summary>
    protected override Task<UrunRecete?> SilinmisKaydiBulAsync(UrunReceteReq dto)
        => Table.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.UrunId == dto.UrunId
            && w.StokKalemId == dto.StokKalemId && w.RowIsDeleted);

    // Birim verilmediyse stok kaleminin kendi biriminin alınması gerekir → async.
    private async Task BirimGecerliDegilseHataVerAsync(MellanexResultDto<UrunReceteRes> status, UrunReceteReq dto)
    {
        // Query filters are bypassed, but deleted stock items are excluded explicitly, so a
        // deleted item counts as missing; only the unit and pack count are loaded.
        var stok = await _context.StokKalemleri.IgnoreQueryFilters()
            .Where(w => w.Id == dto.StokKalemId && !w.RowIsDeleted)
            .Select(s => new { s.Birim, s.PaketIciAdet })
            .FirstOrDefaultAsync();

        if (stok == null)
        {
            status.Set(System.Net.HttpStatusCode.BadRequest, "Stok kalemi bulunamadı.");
            return;
        }

        // Without a request unit the stock item's own unit is used, matching what
        // AlanlariDoldurAsync stores.
        var birim = dto.Birim ?? stok.Birim;

        if (!BirimDonusturucu.Cevrilebilir(birim, stok.Birim, stok.PaketIciAdet))
        {
            status.Set(System.Net.HttpStatusCode.BadRequest, "Seçilen birim stok kaleminin birimine çevrilemiyor.");
            return;
        }
        // Reached only after the conversion check passes; the quantity is tested against the
        // resolved unit, not the stock unit.
        if (!BirimDonusturucu.MiktarGecerliMi(dto.Miktar, birim))
            status.Set(System.Net.HttpStatusCode.BadRequest, "Bu birim bölünemez; tam sayı giriniz.");
    }

    protected override Expression<Func<UrunRecete, UrunReceteRes>> ToDto()
    {
        // StokBirimindeMiktar falls back to 0 both when the stock item is not loaded and when
        // Cevir returns null.
        return entity => new UrunReceteRes
        {
            Id = entity.Id,
            UrunId = entity.UrunId,
            UrunAdi = entity.Urun == null ? null : entity.Urun.Ad,
            StokKalemId = entity.StokKalemId,
            StokKalemAdi = entity.StokKalem == null ? null : entity.StokKalem.Ad,
            StokBirim = entity.StokKalem == null ? default : entity.StokKalem.Birim,
            PaketIciAdet = entity.StokKalem == null ? 0 : entity.StokKalem.PaketIciAdet,
            Miktar = entity.Miktar,
            Birim = entity.Birim,
            StokBirimindeMiktar = entity.StokKalem == null ? 0
                : BirimDonusturucu.Cevir(entity.Miktar, entity.Birim, entity.StokKalem.Birim, entity.StokKalem.PaketIciAdet) ?? 0
        };
    }

    /// <summary>
    /// An async method cannot take a ref parameter, so the work is delegated; entities are classes,
    /// so fields set there land on the same object.
    /// </summary>
    protected override Task ToEntityAsync(ref UrunRecete entity, UrunReceteReq dto)
    {
        // ToEntityAsync senkron; async iş AlanlariDoldurAsync'te.
        return AlanlariDoldurAsync(entity, dto);
    }

    private async Task AlanlariDoldurAsync(UrunRecete entity, UrunReceteReq dto)
    {
        entity.UrunId = dto.UrunId;
        entity.StokKalemId = dto.StokKalemId;
        entity.Miktar = dto.Miktar;
        // Birim verilmediyse stok kaleminin kendi biriminde kaydedilir.
        entity.Birim = await BirimCozAsync(dto);
        entity.RowIsActive = dto.Aktif;
    }

    /// <summary>
    /// Unlike the validation query, this lookup does not skip deleted stock items; if no row
    /// matches, the enum's default value is returned.
    /// </summary>
    private async Task<Domain.Enums.StokBirim> BirimCozAsync(UrunReceteReq dto)
        => dto.Birim ?? await _context.StokKalemleri.IgnoreQueryFilters()
            .Where(w => w.Id == dto.StokKalemId)
            .Select(s => s.Birim)
            .FirstOrDefaultAsync();
}
