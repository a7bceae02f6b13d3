/*
 * Keeps cheque and note records (CekSenet) through a generic CRUD base and adds rules for their
 * status. The plain add and update paths refuse Tahsil and Odendi as targets, and update also
 * refuses leaving a final status. Only DurumGuncelleAsync moves a record into those statuses,
 * checked against GecerliGecisler, and in one transaction it also writes a CariHareket for the
 * linked Cari. The staff id for that movement comes from IAktifPersonelServisi. ToDto shapes both
 * query results and the record returned after a status change.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

public class CekSenetServisi : RestoranCrudServisi<CekSenet, CekSenetReq, CekSenetRes>, ICekSenetServisi
{
    private readonly IAktifPersonelServisi _aktifPersonelServisi;

    public CekSenetServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi, IAktifPersonelServisi aktifPersonelServisi)
        : base(context, localizer, olayYayinServisi)
    {
        _aktifPersonelServisi = aktifPersonelServisi;
    }

    protected override DbSet<CekSenet> Table => _context.CekSenetler;

    // Gerceklesen durumlara (Tahsil/Odendi) gecildiginde cari hareket olusturulur
    private static readonly CekSenetDurumu[] CariyeYansiyanDurumlar = { CekSenetDurumu.Tahsil, CekSenetDurumu.Odendi };

    /// <summary>
    /// Keys are current statuses and values are the allowed targets; an empty array marks a final
    /// status. A status missing from the table fails TryGetValue, so DurumGuncelleAsync refuses any
    /// change away from it.
    /// </summary>
    private static readonly Dictionary<CekSenetDurumu, CekSenetDurumu[]> GecerliGecisler = new()
    {
        [CekSenetDurumu.Portfoyde] = new[] { CekSenetDurumu.Tahsil, CekSenetDurumu.Odendi },
        [CekSenetDurumu.BankayaGonderildi] = new[] { CekSenetDurumu.Tahsil, CekSenetDurumu.Odendi },
        [CekSenetDurumu.Tahsil] = new CekSenetDurumu[0],
        [CekSenetDurumu.Odendi] = new CekSenetDurumu[0],
        [CekSenetDurumu.Karsiliksiz] = new CekSenetDurumu[0],
        [CekSenetDurumu.Iade] = new CekSenetDurumu[0]
    };

    /// <summary>
    /// A new record cannot start in Tahsil/Odendi, because only DurumGuncelleAsync posts the
    /// account movement for them.
    /// </summary>
    protected override async Task AddValidAsync(MellanexResultDto<CekSenetRes> status, CekSenetReq dto)
    {
        await base.AddValidAsync(status, dto);
        if (CariyeYansiyanDurumlar.Contains(dto.Durum))
            KullanimdaHatasiVer(status, HataMesajlari.CekSenetDurumGecisiGecersiz);
    }

    /// <summary>
    /// An update may not move the status to Tahsil/Odendi, which only DurumGuncelleAsync books,
    /// nor out of a final status (one whose list in GecerliGecisler is empty).
    /// </summary>
    protected override async Task<bool> UpdateValid(MellanexResultDto<CekSenetRes> status, CekSenet entity, CekSenetReq dto)
    {
        if (!await base.UpdateValid(status, entity, dto))
            return false;
        // A status missing from the table is not treated as final here. For example, Karsiliksiz
        // to Iade is refused, while Portfoyde to BankayaGonderildi passes even though the table
        // lists no such move.
        bool sonDurum = GecerliGecisler.TryGetValue(entity.Durum, out var izinli) && izinli.Length == 0;
        if (dto.Durum != entity.Durum && (CariyeYansiyanDurumlar.Contains(dto.Durum) || sonDurum))
            return KullanimdaHatasiVer(status, HataMesajlari.CekSenetDurumGecisiGecersiz);
        return true;
    }

    public async Task<MellanexResultDto<CekSenetRes>> DurumGuncelleAsync(Guid id, CekSenetDurumu yeniDurum)
    {
        MellanexResultDto<CekSenetRes> result = new();

        // Inactive rows are treated like missing ones and give NotFound.
        var response = await Table.FirstOrDefaultAsync(x => x.Id == id && x.RowIsActive);
        if (response is null) return result.Set(System.Net.HttpStatusCode.NotFound, "Kayıt bulunamadı.");

        // Asking for the current status skips the table check, so Tahsil to Tahsil succeeds as a
        // save with no other effect.
        if (response.Durum != yeniDurum)
        {
            if (!GecerliGecisler.TryGetValue(response.Durum, out var izinli) || !izinli.Contains(yeniDurum))
                return result.Set(System.Net.HttpStatusCode.Conflict, "Bu cek/senet mevcut durumundan istenen duruma gecemez.");
        }

        // A movement is posted only on a real change into Tahsil or Odendi, so repeating the same
        // call does not book the amount twice.
        bool cariyeYansit = response.Durum != yeniDurum && CariyeYansiyanDurumlar.Contains(yeniDurum);

        // The status change and the account movement are saved and committed together.
        await using var transaction = await _context.Database.BeginTransactionAsync();

        response.Durum = yeniDurum;

        if (cariyeYansit)
        {
            Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();
            // When no active staff id is returned, the status still changes but no movement is
            // written.
            if (personelId.HasValue)
            {
                // Alinan records post a Borc and all other directions post a Tahsilat. For
                // example, an Alinan Cek of 500 set to Tahsil posts a Borc of 500 with the text
                // "Çek tahsil".
                _context.CariHareketleri.Add(new CariHareket
                {
                    CariId = response.CariId,
                    PersonelId = personelId.Value,
                    Tur = response.Yon == CekSenetYon.Alinan ? CariHareketTuru.Borc : CariHareketTuru.Tahsilat,
                    Tutar = response.Tutar,
                    Aciklama = (response.Tur == CekSenetTuru.Cek ? "Çek" : "Senet") + " " + (yeniDurum == CekSenetDurumu.Tahsil ? "tahsil" : "ödeme"),
                    HareketTarihi = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified)
                });
            }
        }

        await _context.SaveChangesAsync();
        await transaction.CommitAsync();
        // The record is read again through ToDto so that the response carries CariAdi from the
        // related Cari.
        result.Result = await Table.Where(x => x.Id == id).Select(ToDto()).FirstOrDefaultAsync();

        return result;
    }

    /// <summary>
    /// This stays an expression so that EF can translate the projection into the query; CariAdi is
    /// null when no Cari is linked.
    /// </summary>
    protected override Expression<Func<CekSenet, CekSenetRes>> ToDto() =>
        e => new CekSenetRes
        {
            Id = e.Id, Tur = e.Tur, Yon = e.Yon, CariId = e.CariId,
            CariAdi = e.Cari == null ? null : e.Cari.Ad,
            Tutar = e.Tutar, VadeTarihi = e.VadeTarihi, BankaAdi = e.BankaAdi, SeriNo = e.SeriNo,
            Durum = e.Durum, Aciklama = e.Aciklama, Aktif = e.RowIsActive
        };

    /// <summary>
    /// All work is synchronous, so a completed task is returned.
    /// </summary>
    protected override Task ToEntityAsync(ref CekSenet entity, CekSenetReq dto)
    {
        entity.Tur = dto.Tur;
        entity.Yon = dto.Yon;
        entity.CariId = dto.CariId;
        entity.Tutar = dto.Tutar;
        // The date kind is set to Unspecified, the same as for HareketTarihi in
        // DurumGuncelleAsync.
        entity.VadeTarihi = DateTime.SpecifyKind(dto.VadeTarihi, DateTimeKind.Unspecified);
        entity.BankaAdi = dto.BankaAdi;
        entity.SeriNo = dto.SeriNo;
        // Status is copied from the request; AddValidAsync and UpdateValid have already refused
        // Tahsil/Odendi and moves out of a final status, but other changes do not pass through the
        // transition table.
        entity.Durum = dto.Durum;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
