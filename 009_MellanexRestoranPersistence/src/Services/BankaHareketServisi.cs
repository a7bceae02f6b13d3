/*
 * Handles create, read and update of bank transactions on top of the shared restaurant CRUD base,
 * which calls the table, projection and mapping hooks defined here. When a transaction names a
 * current account (cari), AddValidAsync also adds a matching cari transaction to the same context,
 * so it is written when that context is saved. Dates are stored with their Kind cleared.
 */
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;

namespace Mellanex.Restoran.Persistence.Services;

public class BankaHareketServisi : RestoranCrudServisi<BankaHareket, BankaHareketReq, BankaHareketRes>, IBankaHareketServisi
{
    private readonly IAktifPersonelServisi _aktifPersonelServisi;

    public BankaHareketServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi, IAktifPersonelServisi aktifPersonelServisi) : base(context, localizer, olayYayinServisi)
    {
        _aktifPersonelServisi = aktifPersonelServisi;
    }

    protected override DbSet<BankaHareket> Table => _context.BankaHareketleri;

    protected override async Task AddValidAsync(MellanexResultDto<BankaHareketRes> status, BankaHareketReq dto)
    {
        //Cariye bağlı bir banka hareketi, cari hareketini de oluşturur.
        if (dto.CariId.HasValue)
        {
            var aktifPersonelId = await _aktifPersonelServisi.IdGetirAsync();
            // If there is no active staff id, no cari transaction is added, and the bank
            // transaction itself is not blocked here.
            if (aktifPersonelId != null)
            {
                // Any type other than Giris maps to Borc. For example, a Giris of 500 becomes a
                // Tahsilat of 500 and a Cikis of 500 becomes a Borc of 500.
                _context.CariHareketleri.Add(new CariHareket
                {
                    CariId = dto.CariId.Value,
                    PersonelId = aktifPersonelId.Value,
                    //Para girişi cariden alacaktır (tahsilat); çıkışı borçtur (ödeme).
                    Tur = dto.Tur == BankaHareketTuru.Giris ? CariHareketTuru.Tahsilat : CariHareketTuru.Borc,
                    Tutar = dto.Tutar,
                    Aciklama = dto.Tur == BankaHareketTuru.Giris ? "Banka girişi (tahsilat)" : "Banka çıkışı (ödeme)",
                    HareketTarihi = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified)
                });
            }
        }
    }

    /// <summary>
    /// The projection is an expression so EF can translate it into the query. When the Banka or
    /// Cari navigation is missing, its name is null.
    /// </summary>
    protected override Expression<Func<BankaHareket, BankaHareketRes>> ToDto() => e => new BankaHareketRes
    {
        Id = e.Id,
        BankaId = e.BankaId,
        BankaAdi = e.Banka == null ? null : e.Banka.Ad,
        CariId = e.CariId,
        CariAdi = e.Cari == null ? null : e.Cari.Ad,
        Tur = e.Tur,
        Tarih = e.Tarih,
        Tutar = e.Tutar,
        DekontNo = e.DekontNo,
        Aciklama = e.Aciklama,
        Aktif = e.RowIsActive
    };

    /// <summary>
    /// Every mapped field is overwritten from the request, including the active flag, so an update
    /// resets anything the request leaves empty.
    /// </summary>
    protected override Task ToEntityAsync(ref BankaHareket entity, BankaHareketReq dto)
    {
        entity.BankaId = dto.BankaId;
        entity.CariId = dto.CariId;
        entity.Tur = dto.Tur;
        // SpecifyKind only changes the Kind label and not the clock value, so 14:00 UTC is stored
        // as 14:00 with an unspecified kind.
        entity.Tarih = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified);
        entity.Tutar = dto.Tutar;
        entity.DekontNo = dto.DekontNo;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
