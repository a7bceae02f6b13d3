/*
 * Registers staff devices' push tokens, sends notifications to staff chosen by role or id, and
 * serves the current staff member's notification list, read marks and push preferences. Sending
 * goes through DagitAsync: it takes the type from the "tip" key, finds staff who turned push off
 * for that type, and expands each staff member to their registered devices. It then logs one row
 * per target staff member, saves, and only after that hands the distinct tokens to the push
 * service. Token registration, the list and the preferences all act on the current staff id. The
 * list and preference methods also hide the types filtered out for the current device's app.
 * Helper methods only change tracked entities; nothing is written until the public caller runs
 * SaveChangesAsync.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Bildirim;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public class PersonelBildirimServisi : IPersonelBildirimServisi
{
    private RestoranDbContext _context;
    private IAktifPersonelServisi _aktifPersonelServisi;
    private IAktifCihazServisi _aktifCihazServisi;
    private IPushBildirimServisi _pushBildirimServisi;

    public PersonelBildirimServisi(RestoranDbContext context,
        IAktifPersonelServisi aktifPersonelServisi, IAktifCihazServisi aktifCihazServisi,
        IPushBildirimServisi pushBildirimServisi)
    {
        _context = context;
        _aktifPersonelServisi = aktifPersonelServisi;
        _aktifCihazServisi = aktifCihazServisi;
        _pushBildirimServisi = pushBildirimServisi;
    }

    /// <summary>
    /// Returns the app of the current device, or null when there is no device id or no matching
    /// row; global query filters are bypassed so they cannot hide the device row.
    /// </summary>
    private async Task<CihazUygulamasi?> UygulamaAsync()
    {
        var cihazId = await _aktifCihazServisi.CihazIdGetirAsync();
        if (!cihazId.HasValue) return null;

        return await _context.Cihazlar.IgnoreQueryFilters()
            .Where(w => w.Id == cihazId.Value)
            .Select(s => s.Uygulama)
            .FirstOrDefaultAsync();
    }

    /// <summary>
    /// Returns silently when there is no current staff member or that row is deleted. All changes
    /// below are saved together by the single SaveChangesAsync at the end.
    /// </summary>
    public async Task CihazJetonuKaydetAsync(string cihazJetonu, CancellationToken jeton)
    {
        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (!personelId.HasValue) return;

        var personel = await _context.Personeller.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.Id == personelId.Value && !w.RowIsDeleted, jeton);
        if (personel == null) return;

        // Clearing other staff rows that hold this token comes before writing the registry row, so
        // the device ends up tied to one staff member only.
        await OncekiSahiptenAlAsync(personel.Id, cihazJetonu, jeton);
        // A null app here leaves an existing row's app unchanged.
        await CihazKaydiniYazAsync(personel.Id, cihazJetonu, await UygulamaAsync(), jeton);

        // Tek tabanlı uyumluluk — personelin kendi satırı da el değiştirmiş olabilir.
        personel.FcmToken = cihazJetonu;

        await _context.SaveChangesAsync(jeton);
    }

    // Bir cihaza tek personel düşer; kaydı unutulan jetonlar mükerrer bildirim doğuruyordu.
    private async Task CihazKaydiniYazAsync(Guid personelId, string cihazJetonu, CihazUygulamasi? uygulama,
        CancellationToken jeton)
    {
        // The lookup is by token alone and ignores filters, so a row for this token left by any
        // staff member, even a soft-deleted one, is reused and reassigned instead of duplicated.
        var kayit = await _context.PersonelCihazJetonlari.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.Jeton == cihazJetonu, jeton);

        if (kayit == null)
        {
            kayit = new PersonelCihazJetonu { Jeton = cihazJetonu };
            _context.PersonelCihazJetonlari.Add(kayit);
        }

        kayit.PersonelId = personelId;
        // An unknown app keeps the previously stored one; a new row keeps its default.
        kayit.Uygulama = uygulama ?? kayit.Uygulama;
        // Registration time orders devices newest first when targets are picked.
        kayit.SonKayitTarihi = DateTime.UtcNow;
        // Reviving the row makes a re-registered token count again in target queries that skip
        // deleted rows.
        kayit.RowIsDeleted = false;
        kayit.RowIsActive = true;
    }

    // Cihaz başka bir personele geçmişse önceki satır, o personelin bunu görmesin diye kaldırılır.
    private async Task OncekiSahiptenAlAsync(Guid personelId, string cihazJetonu, CancellationToken jeton)
    {
        // Loaded rows are tracked, so the nulling below is saved by CihazJetonuKaydetAsync.
        var onceki = await _context.Personeller.IgnoreQueryFilters()
            .Where(w => w.Id != personelId && w.FcmToken == cihazJetonu)
            .ToListAsync(jeton);

        foreach (var personel in onceki)
        {
            personel.FcmToken = null;
        }
    }

    // Bir personelin birden çok cihazı olabilir; her cihaza ayrı bildirim gitmeli.
    private async Task<List<Hedef>> CihazHedefleriniEkleAsync(List<Hedef> personeller, string tur, CancellationToken jeton)
    {
        // The legacy token on each staff row comes first, then up to five newest registered tokens
        // per staff member. Targets whose app should not get this type are dropped, and duplicates
        // of the same staff and token are removed. Example: A has legacy T1 and registered T1
        // (newer) and T2. This yields (A,T1,app of T1), (A,T1), (A,T2), which collapses to (A,T1)
        // and (A,T2).
        var kimlikler = personeller.Select(s => s.Id).ToList();

        // Newest first matters twice below: for the app chosen per token and for which five tokens
        // are kept.
        var kayitlar = await _context.PersonelCihazJetonlari
            .Where(w => kimlikler.Contains(w.PersonelId) && !w.RowIsDeleted)
            .OrderByDescending(o => o.SonKayitTarihi)
            .Select(s => new Hedef(s.PersonelId, s.Jeton, s.Uygulama))
            .ToListAsync(jeton);

        // Grouping keeps source order, so First() gives the app from the most recent registration
        // of that token.
        var uygulamalar = kayitlar.GroupBy(g => g.FcmToken)
            .ToDictionary(g => g.Key!, g => g.First().Uygulama);

        // A legacy token with no registry row gets a null app; a null token stays in and is
        // removed later in DagitAsync.
        var cihazli = personeller
            .Select(h => h with { Uygulama = h.FcmToken == null ? null : uygulamalar.GetValueOrDefault(h.FcmToken) });

        return cihazli
            .Concat(kayitlar.GroupBy(g => g.Id).SelectMany(s => s.Take(5)))
            .Where(h => BildirimUygulamalari.UygulamayaGiderMi(tur, h.Uygulama))
            .GroupBy(g => (g.Id, g.FcmToken)).Select(s => s.First())
            .ToList();
    }

    /// <summary>
    /// A send target: staff id, a token that may be null, and an app that is null when unknown.
    /// </summary>
    private sealed record Hedef(Guid Id, string? FcmToken, CihazUygulamasi? Uygulama = null);

    public async Task RolleriBilgilendirAsync(IReadOnlyList<PersonelRol> roller, string baslik, string govde,
        IReadOnlyDictionary<string, string>? veri, CancellationToken jeton)
    {
        // Only active, non-deleted staff whose role is in the list are targeted.
        await DagitAsync(await _context.Personeller.IgnoreQueryFilters()
            .Where(w => roller.Contains(w.Rol) && w.RowIsActive && !w.RowIsDeleted)
            .Select(s => new Hedef(s.Id, s.FcmToken, null))
            .ToListAsync(jeton), baslik, govde, veri, jeton);
    }

    public async Task PersoneliBilgilendirAsync(Guid personelId, string baslik, string govde,
        IReadOnlyDictionary<string, string>? veri, CancellationToken jeton)
    {
        // Targets the one staff member if the row is not deleted; the active flag is not checked
        // here.
        await DagitAsync(await _context.Personeller.IgnoreQueryFilters()
            .Where(w => w.Id == personelId && !w.RowIsDeleted)
            .Select(s => new Hedef(s.Id, s.FcmToken, null))
            .ToListAsync(jeton), baslik, govde, veri, jeton);
    }

    private async Task DagitAsync(List<Hedef> hedefler, string baslik, string govde,
        IReadOnlyDictionary<string, string>? veri, CancellationToken jeton)
    {
        // With no targets nothing is logged, saved or sent.
        if (hedefler.Count == 0) return;

        var tur = TurCoz(veri);
        // The opt-outs are found before expanding to devices because they are keyed by staff id,
        // not by token.
        var kapatanlar = await PushKapatanlariGetirAsync(hedefler, tur, jeton);
        var cihazHedefleri = await CihazHedefleriniEkleAsync(hedefler, tur, jeton);
        var gonderilecekler = cihazHedefleri
            .Where(h => !string.IsNullOrWhiteSpace(h.FcmToken) && !kapatanlar.Contains(h.Id))
            .ToList();

        // Push kapalı olanlara da kaydı düşer — sistem içindeki uygulama çekerek gösterecek.
        GunlugeYaz(hedefler, tur, baslik, govde, veri, gonderilecekler.Select(h => h.Id).ToHashSet());
        // Saving before the push call keeps the log rows even if sending throws.
        await _context.SaveChangesAsync(jeton);

        // When the push service is off, or no target has a usable token, the log is the only
        // outcome.
        if (!_pushBildirimServisi.Etkin || gonderilecekler.Count == 0) return;

        // Bir cihaz birden çok personele düşmüşse (değişmiş el, paylaşılan tablet) aynı jetona
        // iki kez atılıyordu; cihaz tek bildirim görür.
        var jetonlar = gonderilecekler.Select(s => s.FcmToken!).Distinct().ToList();

        await _pushBildirimServisi.GonderAsync(jetonlar, baslik, govde, veri, jeton);
    }

    /// <summary>
    /// Example: {"tip":"Siparis"} gives "Siparis"; null data, a missing key or a blank value gives
    /// "Genel".
    /// </summary>
    private static string TurCoz(IReadOnlyDictionary<string, string>? veri)
    {
        return veri != null && veri.TryGetValue("tip", out var tur) && !string.IsNullOrWhiteSpace(tur)
            ? tur
            : "Genel";
    }

    /// <summary>
    /// Push counts as off only where a non-deleted preference row for this type has PushAcik false;
    /// staff without a row still receive push.
    /// </summary>
    private async Task<HashSet<Guid>> PushKapatanlariGetirAsync(List<Hedef> hedefler, string tur, CancellationToken jeton)
    {
        var kimlikler = hedefler.Select(s => s.Id).ToList();

        var kapatanlar = await _context.PersonelBildirimTercihleri
            .Where(w => kimlikler.Contains(w.PersonelId) && w.Tur == tur && !w.PushAcik && !w.RowIsDeleted)
            .Select(s => s.PersonelId)
            .ToListAsync(jeton);

        var sonuc = new HashSet<Guid>();

        // The set also removes repeated ids.
        foreach (var kimlik in kapatanlar)
        {
            sonuc.Add(kimlik);
        }

        return sonuc;
    }

    private void GunlugeYaz(List<Hedef> hedefler, string tur, string baslik, string govde,
        IReadOnlyDictionary<string, string>? veri, HashSet<Guid> pushAlanlar)
    {
        // The data is serialized once and the same JSON string is stored on every row.
        string? veriMetni = veri == null ? null : JsonSerializer.Serialize(veri);

        foreach (var hedef in hedefler)
        {
            _context.PersonelBildirimleri.Add(new PersonelBildirim
            {
                PersonelId = hedef.Id,
                Tur = tur,
                Baslik = baslik,
                Govde = govde,
                Veri = veriMetni,
                PushGonderildiMi = pushAlanlar.Contains(hedef.Id)
            });
        }
    }

    /// <summary>
    /// Returns Forbidden when there is no current staff member. Otherwise it returns at most the
    /// 200 newest non-deleted rows for that person, skipping types hidden for the current device's
    /// app.
    /// </summary>
    public async Task<MellanexResultDto<List<PersonelBildirimRes>>> BenimkileriGetirAsync()
    {
        var sonuc = new MellanexResultDto<List<PersonelBildirimRes>>();

        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (!personelId.HasValue) return sonuc.Set(System.Net.HttpStatusCode.Forbidden, "Personel bulunamadı.");

        // Sunucu uygulamasının durum değişim bildirimi telefonda zil gibi birikmesin;
        // kayda dokunulmaz.
        var gizliler = BildirimUygulamalari.GizliTurler(await UygulamaAsync());

        var kayitlar = await _context.PersonelBildirimleri
            .Where(w => w.PersonelId == personelId.Value && !w.RowIsDeleted && !gizliler.Contains(w.Tur))
            .OrderByDescending(o => o.RowCreatedDate)
            .Take(200)
            .ToListAsync();

        sonuc.Result = kayitlar.Select(DtoyaCevir).ToList();

        return sonuc;
    }

    /// <summary>
    /// TurAdi is resolved from the stored type code at read time.
    /// </summary>
    private static PersonelBildirimRes DtoyaCevir(PersonelBildirim kayit)
    {
        return new PersonelBildirimRes
        {
            Id = kayit.Id,
            Tur = kayit.Tur,
            TurAdi = BildirimTurleri.AdCoz(kayit.Tur),
            Baslik = kayit.Baslik,
            Govde = kayit.Govde,
            Veri = kayit.Veri,
            OkunduMu = kayit.OkunduMu,
            PushGonderildiMi = kayit.PushGonderildiMi,
            Tarih = kayit.RowCreatedDate
        };
    }

    /// <summary>
    /// With a null id, every unread row of the current staff member is marked, except hidden types.
    /// With an id, only that row is marked, even if its type is hidden. Rows of other staff never
    /// match, and the result is still true when nothing was marked.
    /// </summary>
    public async Task<MellanexResultDto<bool>> OkunduIsaretleAsync(Guid? bildirimId)
    {
        var sonuc = new MellanexResultDto<bool>();

        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (!personelId.HasValue) return sonuc.Set(System.Net.HttpStatusCode.Forbidden, "Personel bulunamadı.");

        // Sunucu uygulamasının durum değişim bildirimi listede görünmüyorsa toplu okunduya da çekilmez.
        var gizliler = BildirimUygulamalari.GizliTurler(await UygulamaAsync());

        var kayitlar = await _context.PersonelBildirimleri
            .Where(w => w.PersonelId == personelId.Value && !w.OkunduMu && !w.RowIsDeleted
                && (bildirimId == null || w.Id == bildirimId)
                && (bildirimId != null || !gizliler.Contains(w.Tur)))
            .ToListAsync();

        foreach (var kayit in kayitlar)
        {
            kayit.OkunduMu = true;
        }

        await _context.SaveChangesAsync();

        sonuc.Result = true;
        return sonuc;
    }

    /// <summary>
    /// Lists every catalog type not hidden for the current app. PushAcik is false only when a
    /// non-deleted row turned it off.
    /// </summary>
    public async Task<MellanexResultDto<List<BildirimTercihiRes>>> TercihleriGetirAsync()
    {
        var sonuc = new MellanexResultDto<List<BildirimTercihiRes>>();

        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (!personelId.HasValue) return sonuc.Set(System.Net.HttpStatusCode.Forbidden, "Personel bulunamadı.");

        // Opt-outs are read before building the list so each catalog entry needs only an in-memory
        // check.
        var kapalilar = await _context.PersonelBildirimTercihleri
            .Where(w => w.PersonelId == personelId.Value && !w.PushAcik && !w.RowIsDeleted)
            .Select(s => s.Tur)
            .ToListAsync();

        var gizliler = BildirimUygulamalari.GizliTurler(await UygulamaAsync());

        sonuc.Result = BildirimTurleri.Katalog
            .Where(k => !gizliler.Contains(k.Kod))
            .Select(k => new BildirimTercihiRes { Tur = k.Kod, Ad = k.Ad, PushAcik = !kapalilar.Contains(k.Kod) })
            .ToList();

        return sonuc;
    }

    /// <summary>
    /// Request entries whose type is not in the catalog are skipped without error. All changes are
    /// saved once at the end.
    /// </summary>
    public async Task<MellanexResultDto<bool>> TercihleriKaydetAsync(IReadOnlyList<BildirimTercihiReq> tercihler)
    {
        var sonuc = new MellanexResultDto<bool>();

        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (!personelId.HasValue) return sonuc.Set(System.Net.HttpStatusCode.Forbidden, "Personel bulunamadı.");

        // Soft-deleted rows are loaded too, so TercihUygula can revive them instead of adding a
        // second row for the same type.
        var mevcutlar = await _context.PersonelBildirimTercihleri
            .Where(w => w.PersonelId == personelId.Value)
            .ToListAsync();

        foreach (var tercih in tercihler.Where(t => BildirimTurleri.Katalog.Any(k => k.Kod == t.Tur)))
        {
            TercihUygula(mevcutlar, personelId.Value, tercih);
        }

        await _context.SaveChangesAsync();

        sonuc.Result = true;
        return sonuc;
    }

    /// <summary>
    /// Updates and undeletes the existing row for the type, or adds a new row when there is none.
    /// </summary>
    private void TercihUygula(List<PersonelBildirimTercihi> mevcutlar, Guid personelId, BildirimTercihiReq tercih)
    {
        var kayit = mevcutlar.FirstOrDefault(w => w.Tur == tercih.Tur);

        if (kayit == null)
        {
            _context.PersonelBildirimTercihleri.Add(new PersonelBildirimTercihi
            {
                PersonelId = personelId,
                Tur = tercih.Tur,
                PushAcik = tercih.PushAcik
            });

            return;
        }

        kayit.PushAcik = tercih.PushAcik;
        kayit.RowIsDeleted = false;
    }
}
