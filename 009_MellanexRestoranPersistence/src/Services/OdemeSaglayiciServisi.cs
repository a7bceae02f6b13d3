/*
 * Lists the payment provider catalog, and reads and saves the provider settings for a payment
 * type, with each setting stored as a soft-deletable key/value row in RestoranDbContext. A save
 * first checks the request against the provider's catalog definition. Blank fields fall back to
 * the active stored values during that check. Only keys that carry a new value are then written,
 * and the result is re-read through ParametreleriGetirAsync. Secret fields (GizliMi) are masked on
 * every read, and choosing OdemeSaglayicisi.Yok skips validation and soft-deletes every active
 * setting instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Odemeler;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Every query here filters out RowIsDeleted rows except TumKayitlariOkuAsync, so soft-deleted
/// settings stay invisible to reads and to validation.
/// </summary>
public class OdemeSaglayiciServisi : IOdemeSaglayiciServisi
{
    private readonly RestoranDbContext _context;

    public OdemeSaglayiciServisi(RestoranDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// A null tur returns the whole catalog; otherwise only the definitions that TureGore selects
    /// for that type are returned, each projected through KataloguCevir.
    /// </summary>
    public IReadOnlyList<OdemeSaglayiciRes> KatalogGetir(OdemeTuru? tur)
    {
        var tanimlar = tur.HasValue
            ? OdemeSaglayiciKatalogu.TureGore(tur.Value)
            : OdemeSaglayiciKatalogu.Tumu;

        return [.. tanimlar.Select(KataloguCevir)];
    }

    public async System.Threading.Tasks.Task<MellanexResultDto<OdemeParametreleriRes>> ParametreleriGetirAsync(Guid odemeTipiId)
    {
        var status = new MellanexResultDto<OdemeParametreleriRes>();

        // A missing or soft-deleted payment type yields NotFound before any parameter query runs.
        var odemeTipi = await OdemeTipiGetirAsync(odemeTipiId);
        if (odemeTipi == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Ödeme tipi bulunamadı.");
        }

        var kayitlar = await ParametreleriOkuAsync(odemeTipiId);

        // SaglayiciAdi is null when the stored provider has no catalog entry, and Parametreler is
        // then empty because GorunurDegerler has no definition to build from.
        status.Result = new OdemeParametreleriRes
        {
            OdemeTipiId = odemeTipiId,
            Tur = odemeTipi.Tur,
            Saglayici = odemeTipi.Saglayici,
            SaglayiciAdi = OdemeSaglayiciKatalogu.Bul(odemeTipi.Saglayici)?.Ad,
            EntegrasyonDestekliyorMu = OdemeSaglayiciKatalogu.EntegrasyonDestekliyorMu(odemeTipi.Tur),
            Parametreler = GorunurDegerler(odemeTipi.Saglayici, kayitlar)
        };

        return status;
    }

    /// <summary>
    /// Checks run in a fixed order: existence, the Yok shortcut, whether the type accepts
    /// integration, whether the provider is in the catalog, whether it fits the type, then the
    /// values. The first failure returns an error and nothing is saved.
    /// </summary>
    public async System.Threading.Tasks.Task<MellanexResultDto<OdemeParametreleriRes>> ParametreleriKaydetAsync(Guid odemeTipiId, OdemeParametreleriReq req)
    {
        var status = new MellanexResultDto<OdemeParametreleriRes>();

        var odemeTipi = await OdemeTipiGetirAsync(odemeTipiId);
        if (odemeTipi == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Ödeme tipi bulunamadı.");
        }

        // This shortcut comes before the integration check, so settings can be cleared even for a
        // type that does not accept integration; TemizleAsync saves by itself.
        if (req.Saglayici == OdemeSaglayicisi.Yok)
        {
            await TemizleAsync(odemeTipi);
            return await ParametreleriGetirAsync(odemeTipiId);
        }

        if (!OdemeSaglayiciKatalogu.EntegrasyonDestekliyorMu(odemeTipi.Tur))
        {
            return status.Set(HttpStatusCode.BadRequest, "Bu ödeme türü entegrasyon parametresi almaz.");
        }

        var tanim = OdemeSaglayiciKatalogu.Bul(req.Saglayici);
        if (tanim == null)
        {
            return status.Set(HttpStatusCode.BadRequest, "Seçilen ödeme sağlayıcısı tanımlı değil.");
        }

        if (!OdemeSaglayiciKatalogu.TureUygunMu(req.Saglayici, odemeTipi.Tur))
        {
            return status.Set(HttpStatusCode.BadRequest, "Seçilen sağlayıcı bu ödeme türü için kullanılamaz.");
        }

        // Validation sees only active rows, so a blank required field passes only when an active
        // value is stored. For example, stored apiKey "abc" with request apiKey "" resolves to
        // "abc".
        var mevcutlar = await ParametreleriOkuAsync(odemeTipiId);
        var hata = DegerleriDogrula(tanim, req.Parametreler, mevcutlar);
        if (hata != null)
        {
            return status.Set(HttpStatusCode.BadRequest, hata);
        }

        odemeTipi.Saglayici = req.Saglayici;
        odemeTipi.EntegrasyonluMu = true;

        // Writing receives every row, soft-deleted ones included, so a key that was removed
        // earlier is revived in place rather than inserted as a second row.
        await DegerleriYazAsync(odemeTipiId, tanim, req.Parametreler, await TumKayitlariOkuAsync(odemeTipiId));
        // One SaveChangesAsync call persists the provider change on the tracked payment type
        // together with all parameter inserts and updates.
        await _context.SaveChangesAsync();

        return await ParametreleriGetirAsync(odemeTipiId);
    }

    /// <summary>
    /// Rows are flagged rather than removed, which lets a later save revive them through
    /// TumKayitlariOkuAsync.
    /// </summary>
    private async System.Threading.Tasks.Task TemizleAsync(OdemeTipi odemeTipi)
    {
        var kayitlar = await _context.OdemeTipiParametreleri
            .Where(w => w.OdemeTipiId == odemeTipi.Id && !w.RowIsDeleted)
            .ToListAsync();

        foreach (var kayit in kayitlar)
        {
            kayit.RowIsDeleted = true;
        }

        odemeTipi.Saglayici = OdemeSaglayicisi.Yok;
        odemeTipi.EntegrasyonluMu = false;

        await _context.SaveChangesAsync();
    }

    /// <summary>
    /// Gelen parametreleri sağlayıcı tanımına göre doğrular; hata yoksa null döner.
    /// </summary>
    private static string? DegerleriDogrula(OdemeSaglayiciTanimi tanim, Dictionary<string, string> gelenler, List<OdemeTipiParametresi> mevcutlar)
    {
        // Keys are compared ordinally, so "IBAN" is rejected as unknown when the definition
        // declares "iban".
        var bilinen = tanim.Parametreler.Select(s => s.Anahtar).ToHashSet(StringComparer.Ordinal);
        var tanimsiz = gelenler.Keys.FirstOrDefault(anahtar => !bilinen.Contains(anahtar));
        if (tanimsiz != null)
        {
            return $"Sağlayıcıda tanımlı olmayan parametre gönderildi. ({tanimsiz})";
        }

        // Parameters are checked in catalog order, and only the first failing rule is reported.
        foreach (var parametre in tanim.Parametreler)
        {
            // deger is the value that would be in effect after saving: the trimmed incoming value
            // if it is not blank, otherwise the active stored value, otherwise null.
            var deger = DegerCoz(parametre, gelenler, mevcutlar);

            if (parametre.Zorunlu && string.IsNullOrWhiteSpace(deger))
            {
                return $"Zorunlu sağlayıcı bilgisi boş bırakılamaz. ({parametre.Etiket})";
            }

            // The 512-character limit applies to the trimmed value, which is also the form that
            // gets stored.
            if (deger != null && deger.Length > 512)
            {
                return $"Sağlayıcı bilgisi çok uzun. ({parametre.Etiket})";
            }

            // The IBAN check applies only to the key "iban" and only when a value is present, so
            // an optional empty IBAN passes.
            if (parametre.Anahtar == "iban" && !string.IsNullOrWhiteSpace(deger) && !IbanDogrulayici.GecerliMi(deger))
            {
                return "Girilen IBAN geçersiz.";
            }
        }

        return null;
    }

    /// <remarks>
    /// Gönderilmeyen parametre mevcut kaydı SİLMEZ — yalnızca gönderilenler günceller.
    /// </remarks>
    private async Task DegerleriYazAsync(Guid odemeTipiId, OdemeSaglayiciTanimi tanim, Dictionary<string, string> gelenler, List<OdemeTipiParametresi> mevcutlar)
    {
        var bilinen = tanim.Parametreler.Select(s => s.Anahtar).ToHashSet(StringComparer.Ordinal);

        // Sağlayıcıdan kaldırılan anahtarlar temizlenir.
        foreach (var eski in mevcutlar.Where(w => !bilinen.Contains(w.Anahtar)))
        {
            eski.RowIsDeleted = true;
        }

        foreach (var parametre in tanim.Parametreler)
        {
            // A null here means "leave as is"; an empty string is a real value and clears the
            // stored one.
            var deger = YeniDegerCoz(parametre, gelenler);
            if (deger == null)
            {
                continue; // Gönderilmemiş — olduğu gibi korunur.
            }

            // A matching row is reactivated and overwritten; otherwise a new row is added and
            // stays pending until the caller's SaveChangesAsync.
            var mevcut = mevcutlar.FirstOrDefault(f => f.Anahtar == parametre.Anahtar);
            if (mevcut == null)
            {
                await _context.OdemeTipiParametreleri.AddAsync(new OdemeTipiParametresi
                {
                    OdemeTipiId = odemeTipiId,
                    Anahtar = parametre.Anahtar,
                    Deger = deger
                });
            }
            else
            {
                mevcut.RowIsDeleted = false;
                mevcut.Deger = deger;
            }
        }
    }

    private static string? YeniDegerCoz(OdemeParametreTanimi parametre, Dictionary<string, string> gelenler)
    {
        // A key missing from the request is never written, whatever its rules.
        if (!gelenler.TryGetValue(parametre.Anahtar, out var gelen))
        {
            return null;
        }

        // Gizli alanın boş gelmesi "değiştirme" anlamındadır; kayıtlı değer korunur.
        if ((parametre.GizliMi || parametre.Zorunlu) && string.IsNullOrWhiteSpace(gelen))
        {
            return null;
        }

        // Optional non-secret keys sent as blank are stored as an empty string, which clears the
        // value; a required key sent as blank keeps its stored value, matching what DegerCoz
        // validated.
        return gelen?.Trim() ?? string.Empty;
    }

    /// <summary>
    /// Used only by validation. Unlike YeniDegerCoz, it falls back to the stored value, and it
    /// treats a whitespace-only stored value as missing.
    /// </summary>
    private static string? DegerCoz(OdemeParametreTanimi parametre, Dictionary<string, string> gelenler, List<OdemeTipiParametresi> mevcutlar)
    {
        if (gelenler.TryGetValue(parametre.Anahtar, out var gelen) && !string.IsNullOrWhiteSpace(gelen))
        {
            return gelen.Trim();
        }

        var kayitli = mevcutlar.FirstOrDefault(f => f.Anahtar == parametre.Anahtar)?.Deger;
        return string.IsNullOrWhiteSpace(kayitli) ? null : kayitli;
    }

    /// <remarks>
    /// Gizli alanlar karakter sayısı gösterilmeden sabit maske ile döner; kayıtlı gizli değer
    /// asla geri gönderilmez.
    /// </remarks>
    private static Dictionary<string, string?> GorunurDegerler(OdemeSaglayicisi saglayici, List<OdemeTipiParametresi> kayitlar)
    {
        // Yok or any provider absent from the catalog has no definition, so no parameters are
        // shown.
        var tanim = OdemeSaglayiciKatalogu.Bul(saglayici);
        if (tanim == null)
        {
            return new Dictionary<string, string?>();
        }

        var sonuc = new Dictionary<string, string?>(StringComparer.Ordinal);
        foreach (var parametre in tanim.Parametreler)
        {
            // Stored rows whose keys are not in the current definition are left out, and a defined
            // key with no row maps to null.
            var kayitli = kayitlar.FirstOrDefault(f => f.Anahtar == parametre.Anahtar)?.Deger;
            sonuc[parametre.Anahtar] = parametre.GizliMi ? DegerMaskesi(kayitli) : kayitli;
        }

        return sonuc;
    }

    /// <summary>
    /// Sabit 8 nokta döner — karakter sayısı asla gösterilmez.
    /// </summary>
    private static string? DegerMaskesi(string? deger) =>
        string.IsNullOrWhiteSpace(deger) ? null : new string('•', 8);

    /// <summary>
    /// ToList copies the types and parameters into new lists, so the response does not share the
    /// catalog's collections.
    /// </summary>
    private static OdemeSaglayiciRes KataloguCevir(OdemeSaglayiciTanimi tanim) => new()
    {
        Saglayici = tanim.Saglayici,
        Ad = tanim.Ad,
        GecerliTurler = tanim.GecerliTurler.ToList(),
        Parametreler = tanim.Parametreler.Select(p => new OdemeParametreRes
        {
            Anahtar = p.Anahtar,
            Etiket = p.Etiket,
            Ipucu = p.Ipucu,
            Zorunlu = p.Zorunlu,
            GizliMi = p.GizliMi,
            Varsayilan = p.Varsayilan
        }).ToList()
    };

    /// <summary>
    /// Soft-deleted payment types are excluded, so callers treat them as not found.
    /// </summary>
    private Task<OdemeTipi?> OdemeTipiGetirAsync(Guid odemeTipiId)
    {
        return _context.OdemeTipleri.FirstOrDefaultAsync(w => w.Id == odemeTipiId && !w.RowIsDeleted);
    }

    /// <summary>
    /// Only active rows are returned; this feeds both the read path and validation.
    /// </summary>
    private Task<List<OdemeTipiParametresi>> ParametreleriOkuAsync(Guid odemeTipiId)
    {
        return _context.OdemeTipiParametreleri.Where(w => w.OdemeTipiId == odemeTipiId && !w.RowIsDeleted).ToListAsync();
    }

    private Task<List<OdemeTipiParametresi>> TumKayitlariOkuAsync(Guid odemeTipiId)
    {
        // Silinmiş kayıtlar da okunur ki yeniden etkinleştirilebilsin.
        return _context.OdemeTipiParametreleri.Where(w => w.OdemeTipiId == odemeTipiId).ToListAsync();
    }
}
