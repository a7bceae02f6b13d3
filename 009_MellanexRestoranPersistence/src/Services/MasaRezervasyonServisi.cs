/*
 * Manages table reservations: it lists them with optional filters, and it creates, edits,
 * re-statuses and cancels them. Each write saves the reservation and then recomputes the
 * reservation fields stored on the affected table. CariyiCozAsync finds or creates a customer
 * record for the reservation. MasaBayraklariniTazeleAsync copies the earliest pending reservation
 * from today onward onto the table and publishes a POS event. SonucGetirAsync reloads the saved
 * row through the shared DtoSecimi projection. All steps share one RestoranDbContext, and a single
 * operation calls SaveChangesAsync several times.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using System.Net;
using System.Linq.Expressions;

namespace Mellanex.Restoran.Persistence.Services;

public class MasaRezervasyonServisi : IMasaRezervasyonServisi
{
    private readonly RestoranDbContext _context;
    private readonly IAktifPersonelServisi _aktifPersonel;
    private readonly IOlayYayinServisi _olayYayinServisi;

    public MasaRezervasyonServisi(RestoranDbContext context, IAktifPersonelServisi aktifPersonel, IOlayYayinServisi olayYayinServisi)
    {
        _context = context;
        _aktifPersonel = aktifPersonel;
        _olayYayinServisi = olayYayinServisi;
    }

    /// <summary>
    /// Every filter is optional and applied only when given. The date bounds are inclusive on both
    /// ends, soft-deleted rows are always excluded, and results come newest reservation time first.
    /// </summary>
    public async Task<MellanexResultDto<List<MasaRezervasyonRes>>> ListeleAsync(DateTime? baslangic, DateTime? bitis, Guid? masaId, MasaRezervasyonDurumu? durum)
    {
        var status = new MellanexResultDto<List<MasaRezervasyonRes>>();
        var sorgu = _context.MasaRezervasyonlari.Where(w => !w.RowIsDeleted);
        if (baslangic.HasValue)
        {
            sorgu = sorgu.Where(w => w.RezervasyonSaati >= baslangic.Value);
        }
        if (bitis.HasValue)
        {
            sorgu = sorgu.Where(w => w.RezervasyonSaati <= bitis.Value);
        }
        if (masaId.HasValue)
        {
            sorgu = sorgu.Where(w => w.MasaId == masaId.Value);
        }
        if (durum.HasValue)
        {
            sorgu = sorgu.Where(w => w.Durum == durum.Value);
        }

        // DtoSecimi is an expression, so the projection, including the staff-name subquery, is
        // translated into the database query rather than run in memory.
        status.Result = await sorgu.OrderByDescending(w => w.RezervasyonSaati).Select(DtoSecimi()).ToListAsync();
        return status;
    }

    public async Task<MellanexResultDto<MasaRezervasyonRes>> OlusturAsync(MasaRezervasyonOlusturReq req)
    {
        var status = new MellanexResultDto<MasaRezervasyonRes>();
        // The table is checked before the time, so a request with a missing table and no time
        // returns NotFound rather than BadRequest.
        var masa = await _context.Masalar.FirstOrDefaultAsync(w => w.Id == req.MasaId && !w.RowIsDeleted);
        if (masa == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Masa bulunamadı.");
        }
        // An unset DateTime equals default(DateTime), which is how an omitted reservation time is
        // detected and rejected.
        if (req.RezervasyonSaati == default(DateTime))
        {
            return status.Set(HttpStatusCode.BadRequest, "Rezervasyon saati geçerli değil.");
        }

        // When a new customer has to be created, CariyiCozAsync saves it on its own, before the
        // reservation is added.
        var cariId = await CariyiCozAsync(req.CariId, req.MusteriAdi, req.Telefon, req.MusteriKaydet);
        var kayit = new MasaRezervasyon
        {
            MasaId = req.MasaId,
            CariId = cariId,
            MusteriAdi = Kirp(req.MusteriAdi, 120),
            Telefon = Kirp(req.Telefon, 32),
            RezervasyonSaati = req.RezervasyonSaati,
            BeklemeDakika = req.BeklemeDakika,
            KisiSayisi = req.KisiSayisi < 1 ? (short)1 : req.KisiSayisi,
            Not = Kirp(req.Not, 250),
            Durum = MasaRezervasyonDurumu.Bekliyor,
            PersonelId = await _aktifPersonel.IdGetirAsync()
        };
        _context.MasaRezervasyonlari.Add(kayit);
        await _context.SaveChangesAsync();
        // The refresh queries the database for pending reservations, so it must run after
        // SaveChangesAsync, or the new row would not be seen.
        await MasaBayraklariniTazeleAsync(req.MasaId);
        return await SonucGetirAsync(status, kayit.Id);
    }

    public async Task<MellanexResultDto<MasaRezervasyonRes>> GuncelleAsync(Guid id, MasaRezervasyonGuncelleReq req)
    {
        var status = new MellanexResultDto<MasaRezervasyonRes>();
        var kayit = await _context.MasaRezervasyonlari.FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);
        if (kayit == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Rezervasyon bulunamadı.");
        }
        if (req.RezervasyonSaati == default(DateTime))
        {
            return status.Set(HttpStatusCode.BadRequest, "Rezervasyon saati geçerli değil.");
        }

        // The previous table is remembered so that, when a reservation moves, both the old and the
        // new table get their flags recomputed.
        var eskiMasaId = kayit.MasaId;
        kayit.MasaId = req.MasaId;
        // Unlike creation, editing always passes true, so an edit without a CariId may match or
        // create a customer.
        kayit.CariId = await CariyiCozAsync(req.CariId, req.MusteriAdi, req.Telefon, true);
        kayit.MusteriAdi = Kirp(req.MusteriAdi, 120);
        kayit.Telefon = Kirp(req.Telefon, 32);
        kayit.RezervasyonSaati = req.RezervasyonSaati;
        kayit.BeklemeDakika = req.BeklemeDakika;
        kayit.KisiSayisi = req.KisiSayisi < 1 ? (short)1 : req.KisiSayisi;
        kayit.Not = Kirp(req.Not, 250);
        kayit.Durum = req.Durum;
        await _context.SaveChangesAsync();
        if (eskiMasaId != kayit.MasaId)
        {
            await MasaBayraklariniTazeleAsync(eskiMasaId);
        }
        await MasaBayraklariniTazeleAsync(kayit.MasaId);
        return await SonucGetirAsync(status, kayit.Id);
    }

    public async Task<MellanexResultDto<MasaRezervasyonRes>> DurumGuncelleAsync(Guid id, MasaRezervasyonDurumReq req)
    {
        var status = new MellanexResultDto<MasaRezervasyonRes>();
        var kayit = await _context.MasaRezervasyonlari.FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);
        if (kayit == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Rezervasyon bulunamadı.");
        }

        kayit.Durum = req.Durum;
        await _context.SaveChangesAsync();
        await MasaBayraklariniTazeleAsync(kayit.MasaId);
        return await SonucGetirAsync(status, kayit.Id);
    }

    public async Task<MellanexResultDto<MasaRezervasyonRes>> IptalAsync(Guid id)
    {
        // Cancelling is just a status change to Iptal; the refresh that follows clears the table's
        // flag unless another pending reservation remains.
        return await DurumGuncelleAsync(id, new MasaRezervasyonDurumReq { Durum = MasaRezervasyonDurumu.Iptal });
    }

    /// <summary>
    /// Resolution order: a supplied id is returned as-is; with kaydet false nothing is looked up; a
    /// trimmed phone is matched against non-deleted customers; otherwise a new customer is created.
    /// For example, name " Ali " with no phone creates Ad "Ali" and Telefon "". If both name and
    /// phone are blank, the result is null.
    /// </summary>
    private async Task<Guid?> CariyiCozAsync(Guid? cariId, string? ad, string? telefon, bool kaydet)
    {
        if (cariId.HasValue)
        {
            return cariId;
        }

        if (!kaydet)
        {
            return null;
        }

        var temizTelefon = telefon?.Trim();
        if (!string.IsNullOrWhiteSpace(temizTelefon))
        {
            var mevcut = await _context.Cariler.FirstOrDefaultAsync(w => w.Telefon == temizTelefon && !w.RowIsDeleted);
            if (mevcut != null)
            {
                return mevcut.Id;
            }
        }

        var temizAd = ad?.Trim();
        if (string.IsNullOrWhiteSpace(temizAd) && string.IsNullOrWhiteSpace(temizTelefon))
        {
            return null;
        }

        var yeni = new Cari
        {
            Tur = CariTuru.Musteri,
            Ad = !string.IsNullOrWhiteSpace(temizAd) ? temizAd : temizTelefon ?? string.Empty,
            Telefon = temizTelefon ?? string.Empty
        };
        _context.Cariler.Add(yeni);
        await _context.SaveChangesAsync();
        return yeni.Id;
    }

    private async Task MasaBayraklariniTazeleAsync(Guid masaId)
    {
        var masa = await _context.Masalar.FirstOrDefaultAsync(w => w.Id == masaId && !w.RowIsDeleted);
        if (masa == null)
        {
            return;
        }

        // Using local midnight means a pending reservation earlier today still marks the table,
        // while pending ones from past days do not.
        var bugun = DateTime.Now.Date;
        // Only the earliest pending reservation decides the table's state, so a later booking
        // shows only after the earlier one stops being pending.
        var rezervasyon = await _context.MasaRezervasyonlari.Where(w => w.MasaId == masaId && !w.RowIsDeleted && w.Durum == MasaRezervasyonDurumu.Bekliyor && w.RezervasyonSaati >= bugun).OrderBy(w => w.RezervasyonSaati).FirstOrDefaultAsync();
        masa.RezerveMi = rezervasyon != null;
        masa.RezerveSaati = rezervasyon?.RezervasyonSaati;
        masa.RezerveMusteri = rezervasyon?.MusteriAdi;
        masa.RezerveBosDakika = rezervasyon?.BeklemeDakika;
        // The table copy of the note is cut to 120 characters, while the reservation itself keeps
        // up to 250.
        masa.RezerveNotu = rezervasyon?.Not?.Length > 120 ? rezervasyon.Not.Substring(0, 120) : rezervasyon?.Not;
        await _context.SaveChangesAsync();
        // An event is published on every refresh, even when the flags did not change, and its name
        // follows the new RezerveMi value.
        await _olayYayinServisi.YayinlaAsync(OlayKanal.Pos, "Masa", masa.Id, masa.RezerveMi ? "MasaRezerveEdildi" : "MasaRezervasyonuKaldirildi", new
        {
            Id = masa.Id,
            MasaNo = masa.MasaNo,
            masa.RezerveMi,
            masa.RezerveSaati
        });
    }

    private async Task<MellanexResultDto<MasaRezervasyonRes>> SonucGetirAsync(MellanexResultDto<MasaRezervasyonRes> status, Guid id)
    {
        // FirstAsync throws if no row matches. Callers invoke this only after saving the
        // reservation, and it does not filter out soft-deleted rows.
        status.Result = await _context.MasaRezervasyonlari.Where(w => w.Id == id).Select(DtoSecimi()).FirstAsync();
        return status;
    }

    private Expression<Func<MasaRezervasyon, MasaRezervasyonRes>> DtoSecimi()
    {
        // The staff name is looked up by PersonelId and built as first name, a space and surname.
        // Table and hall fields become null when the navigation is missing.
        return entity => new MasaRezervasyonRes
        {
            Id = entity.Id,
            MasaId = entity.MasaId,
            MasaNo = entity.Masa == null ? null : entity.Masa.MasaNo,
            SalonAdi = entity.Masa == null || entity.Masa.Salon == null ? null : entity.Masa.Salon.Ad,
            CariId = entity.CariId,
            MusteriAdi = entity.MusteriAdi,
            Telefon = entity.Telefon,
            RezervasyonSaati = entity.RezervasyonSaati,
            BeklemeDakika = entity.BeklemeDakika,
            KisiSayisi = entity.KisiSayisi,
            Not = entity.Not,
            Durum = entity.Durum,
            PersonelAdi = entity.PersonelId == null ? null : _context.Personeller.Where(p => p.Id == entity.PersonelId).Select(p => p.Ad + " " + p.Soyad).FirstOrDefault(),
            OlusturmaTarihi = entity.RowCreatedDate
        };
    }

    /// <summary>
    /// Blank input becomes null rather than an empty string; other input is trimmed and then cut.
    /// For example, "  abcdef " with length 3 gives "abc".
    /// </summary>
    private static string? Kirp(string? deger, int uzunluk)
    {
        if (string.IsNullOrWhiteSpace(deger))
        {
            return null;
        }
        var s = deger.Trim();
        return s.Length <= uzunluk ? s : s.Substring(0, uzunluk);
    }
}
