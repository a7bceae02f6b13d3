/*
 * Runs the reservation lifecycle on the restaurant database context: a calendar query, single
 * lookup, creation, confirmation, check-in that turns a reservation into an open stay, and
 * cancellation. Every read goes through the shared Projeksiyon expression, so the response is
 * built inside the database query, and every write path re-reads its result through GetByIdAsync.
 * A reservation starts as Beklemede, can be confirmed to Onaylandi, and from either of those
 * states can be checked in or cancelled. Check-in writes the stay, its opening charges, the room
 * state and the reservation state in one SaveChangesAsync call, then passes the same context to
 * KonaklamaServisi to build the response.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public class RezervasyonServisi(RestoranDbContext context, IAktifPersonelServisi aktifPersonelServisi) : IRezervasyonServisi
{
    /// <summary>
    /// Shared by GirisYapAsync and IptalAsync: only reservations in one of these two states may be
    /// checked in or cancelled.
    /// </summary>
    private static readonly RezervasyonDurumu[] GirisUygunDurumlar = [RezervasyonDurumu.Beklemede, RezervasyonDurumu.Onaylandi];

    /// <summary>
    /// Returns non-deleted, non-cancelled reservations that overlap the range, ordered by arrival.
    /// Overlap is half-open: a stay leaving exactly at baslangic, or arriving exactly at bitis, is
    /// not returned.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<RezervasyonRes>>> TakvimGetirAsync(DateTime baslangic, DateTime bitis)
    {
        // Parameters are given Unspecified kind so they compare the same way as the Unspecified
        // dates OlusturAsync stores.
        DateTime bas = DateTime.SpecifyKind(baslangic, DateTimeKind.Unspecified);
        DateTime bit = DateTime.SpecifyKind(bitis, DateTimeKind.Unspecified);

        List<RezervasyonRes> liste = await context.Rezervasyonlar
            .Where(r => !r.RowIsDeleted && r.Durum != RezervasyonDurumu.Iptal
                        && r.GirisTarihi < bit && r.CikisTarihi > bas)
            .OrderBy(r => r.GirisTarihi)
            .Select(Projeksiyon())
            .ToListAsync();

        return new MellanexResultDto<IEnumerable<RezervasyonRes>> { Result = liste };
    }

    public async Task<MellanexResultDto<RezervasyonRes>> GetByIdAsync(Guid id)
    {
        var status = new MellanexResultDto<RezervasyonRes>();
        RezervasyonRes? rez = await context.Rezervasyonlar
            .Where(r => r.Id == id && !r.RowIsDeleted)
            .Select(Projeksiyon())
            .FirstOrDefaultAsync();

        // Soft-deleted rows are filtered out above, so they also come back as NotFound.
        if (rez is null)
        {
            return status.Set(System.Net.HttpStatusCode.NotFound, "Rezervasyon bulunamadı.");
        }

        status.Result = rez;
        return status;
    }

    public async Task<MellanexResultDto<RezervasyonRes>> OlusturAsync(RezervasyonReq req)
    {
        var status = new MellanexResultDto<RezervasyonRes>();

        // Nights are counted on calendar dates, ignoring times. For example, arriving on the 10th
        // at 14:00 and leaving on the 13th at 11:00 gives 3 nights.
        int geceSayisi = (req.CikisTarihi.Date - req.GirisTarihi.Date).Days;
        // A same-day departure gives 0 nights and is rejected along with reversed dates.
        if (geceSayisi <= 0)
        {
            return status.Set(System.Net.HttpStatusCode.BadRequest, "Çıkış tarihi giriş tarihinden önce olamaz.");
        }

        // With no active staff member, the reservation is saved under Guid.Empty.
        Guid personelId = await aktifPersonelServisi.IdGetirAsync() ?? Guid.Empty;

        var rezervasyon = new Rezervasyon
        {
            MisafirId = req.MisafirId,
            OdaTipiId = req.OdaTipiId,
            OdaId = req.OdaId,
            PersonelId = personelId,
            GirisTarihi = DateTime.SpecifyKind(req.GirisTarihi, DateTimeKind.Unspecified),
            CikisTarihi = DateTime.SpecifyKind(req.CikisTarihi, DateTimeKind.Unspecified),
            GeceSayisi = (short)geceSayisi,
            YetiskinSayisi = req.YetiskinSayisi <= 0 ? (short)1 : req.YetiskinSayisi,
            CocukSayisi = req.CocukSayisi,
            GecelikFiyat = req.GecelikFiyat,
            ToplamTutar = req.GecelikFiyat * geceSayisi,
            Kapora = req.Kapora,
            Kanal = Enum.IsDefined(req.Kanal) ? req.Kanal : RezervasyonKanali.Dogrudan,
            Durum = RezervasyonDurumu.Beklemede,
            Notlar = req.Notlar
        };

        await context.Rezervasyonlar.AddAsync(rezervasyon);
        await context.SaveChangesAsync();

        // Re-reads through the projection so the response carries guest, room type and room names,
        // which the new entity does not load.
        return await GetByIdAsync(rezervasyon.Id);
    }

    public async Task<MellanexResultDto<RezervasyonRes>> OnaylaAsync(Guid id)
    {
        var status = new MellanexResultDto<RezervasyonRes>();

        Rezervasyon? rezervasyon = await context.Rezervasyonlar
            .FirstOrDefaultAsync(r => r.Id == id && !r.RowIsDeleted);

        if (rezervasyon is null)
        {
            return status.Set(System.Net.HttpStatusCode.NotFound, "Rezervasyon bulunamadı.");
        }

        // Only Beklemede can be confirmed, so confirming an already confirmed reservation returns
        // Conflict.
        if (rezervasyon.Durum != RezervasyonDurumu.Beklemede)
        {
            return status.Set(System.Net.HttpStatusCode.Conflict, "Yalnızca beklemede veya onaylanmış rezervasyonda giriş yapılabilir.");
        }

        rezervasyon.Durum = RezervasyonDurumu.Onaylandi;
        await context.SaveChangesAsync();

        return await GetByIdAsync(id);
    }

    public async Task<MellanexResultDto<KonaklamaRes>> GirisYapAsync(Guid id, RezervasyonGirisReq req)
    {
        var status = new MellanexResultDto<KonaklamaRes>();

        Rezervasyon? rezervasyon = await context.Rezervasyonlar
            .FirstOrDefaultAsync(r => r.Id == id && !r.RowIsDeleted);

        if (rezervasyon is null)
        {
            return status.Set(System.Net.HttpStatusCode.NotFound, "Rezervasyon bulunamadı.");
        }

        if (!GirisUygunDurumlar.Contains(rezervasyon.Durum))
        {
            return status.Set(System.Net.HttpStatusCode.Conflict, "Yalnızca beklemede veya onaylanmış rezervasyonda giriş yapılabilir.");
        }

        // A room given in the request takes precedence over the one on the reservation. If neither
        // is set, check-in cannot continue.
        Guid? odaId = req.OdaId ?? rezervasyon.OdaId;
        if (odaId is null)
        {
            return status.Set(System.Net.HttpStatusCode.BadRequest, "Giriş için oda seçilmelidir.");
        }

        Oda? oda = await context.Odalar.FirstOrDefaultAsync(o => o.Id == odaId.Value && !o.RowIsDeleted);
        if (oda is null)
        {
            return status.Set(System.Net.HttpStatusCode.NotFound, "Oda bulunamadı.");
        }

        // A room with any open, non-deleted stay is refused, whatever its Oda.Durum says.
        bool odaDolu = await context.Konaklamalar
            .AnyAsync(k => k.OdaId == oda.Id && k.Durum == KonaklamaDurumu.Acik && !k.RowIsDeleted);
        if (odaDolu)
        {
            return status.Set(System.Net.HttpStatusCode.Conflict, "Bu odada açık bir konaklama var.");
        }

        Guid konaklamaId = await GirisiIsleAsync(rezervasyon, oda);
        // A new KonaklamaServisi is built on the same context, so it works against the rows just
        // saved.
        return await new KonaklamaServisi(context, aktifPersonelServisi).FolyoGetirAsync(konaklamaId);
    }

    public async Task<MellanexResultDto<RezervasyonRes>> IptalAsync(Guid id, string neden)
    {
        var status = new MellanexResultDto<RezervasyonRes>();

        Rezervasyon? rezervasyon = await context.Rezervasyonlar
            .FirstOrDefaultAsync(r => r.Id == id && !r.RowIsDeleted);

        if (rezervasyon is null)
        {
            return status.Set(System.Net.HttpStatusCode.NotFound, "Rezervasyon bulunamadı.");
        }

        if (!GirisUygunDurumlar.Contains(rezervasyon.Durum))
        {
            return status.Set(System.Net.HttpStatusCode.Conflict, "Giriş yapılmış veya kapanmış rezervasyon iptal edilemez.");
        }

        rezervasyon.Durum = RezervasyonDurumu.Iptal;
        // An empty or whitespace reason cancels without touching the notes. Otherwise the reason
        // is appended; for example, existing notes "Geç varış" become "Geç varış | İptal:
        // <reason>".
        if (!string.IsNullOrWhiteSpace(neden))
        {
            rezervasyon.Notlar = string.IsNullOrWhiteSpace(rezervasyon.Notlar)
                ? "İptal: " + neden
                : rezervasyon.Notlar + " | İptal: " + neden;
        }
        await context.SaveChangesAsync();

        return await GetByIdAsync(id);
    }

    /// <summary>Rezervasyonu konaklamaya dönüştürür; oda dolu yapılır.</summary>
    private async Task<Guid> GirisiIsleAsync(Rezervasyon rezervasyon, Oda oda)
    {
        // The current staff member owns the stay and its entries. When none is active, the staff
        // member who created the reservation is used.
        Guid? personelId = await aktifPersonelServisi.IdGetirAsync();
        Guid aktifId = personelId ?? rezervasyon.PersonelId;

        DateTime simdi = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);

        // The stay opens with the full reservation total as its charge and the deposit already
        // counted as paid, mirrored by the entries below.
        var konaklama = new Konaklama
        {
            RezervasyonId = rezervasyon.Id,
            OdaId = oda.Id,
            MisafirId = rezervasyon.MisafirId,
            PersonelId = aktifId,
            GirisZamani = simdi,
            ToplamTutar = rezervasyon.ToplamTutar,
            OdenenTutar = rezervasyon.Kapora,
            Durum = KonaklamaDurumu.Acik,
            Hareketler =
            [
                new KonaklamaHareket
                {
                    PersonelId = aktifId,
                    Tur = KonaklamaHareketTuru.OdaUcreti,
                    Aciklama = $"Oda ücreti ({rezervasyon.GeceSayisi} gece)",
                    Tutar = rezervasyon.ToplamTutar,
                    Tarih = simdi
                }
            ]
        };

        // A deposit entry is added only for a positive deposit, so a zero deposit leaves just the
        // room-charge entry.
        if (rezervasyon.Kapora > 0)
        {
            konaklama.Hareketler.Add(new KonaklamaHareket
            {
                PersonelId = aktifId,
                Tur = KonaklamaHareketTuru.Odeme,
                Aciklama = "Kapora",
                Tutar = rezervasyon.Kapora,
                Tarih = simdi
            });
        }

        await context.Konaklamalar.AddAsync(konaklama);

        // The room, the reservation and the new stay are changed together and saved by the single
        // SaveChangesAsync below.
        oda.Durum = OdaDurumu.Dolu;
        rezervasyon.OdaId = oda.Id;
        rezervasyon.Durum = RezervasyonDurumu.GirisYapildi;

        await context.SaveChangesAsync();
        // The stay's Id is read after saving and passed to the folio lookup in GirisYapAsync.
        return konaklama.Id;
    }

    /// <summary>
    /// Kept as an expression so EF Core can translate it into the SQL select. Missing guest, room
    /// type or room relations give null names instead of failing.
    /// </summary>
    private static Expression<Func<Rezervasyon, RezervasyonRes>> Projeksiyon() =>
        r => new RezervasyonRes
        {
            Id = r.Id,
            MisafirId = r.MisafirId,
            MisafirAdi = r.Misafir == null ? null : r.Misafir.Ad + " " + r.Misafir.Soyad,
            OdaTipiId = r.OdaTipiId,
            OdaTipiAdi = r.OdaTipi == null ? null : r.OdaTipi.Ad,
            OdaId = r.OdaId,
            OdaNo = r.Oda == null ? null : r.Oda.OdaNo,
            GirisTarihi = r.GirisTarihi,
            CikisTarihi = r.CikisTarihi,
            GeceSayisi = r.GeceSayisi,
            YetiskinSayisi = r.YetiskinSayisi,
            CocukSayisi = r.CocukSayisi,
            GecelikFiyat = r.GecelikFiyat,
            ToplamTutar = r.ToplamTutar,
            Kapora = r.Kapora,
            Durum = r.Durum,
            Kanal = r.Kanal,
            Notlar = r.Notlar
        };
}
