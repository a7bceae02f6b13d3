/*
 * Makes the local branch table mirror the central list in one pass and saves once at the end.
 * UygulaAsync loads every local branch, matches each list entry with Eslestir, updates matches
 * through Guncelle or creates branches through ISubeService, then deactivates synced branches no
 * entry matched. The result counts entries with a slug, added, deactivated and updated branches.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Lisans;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Infrastructure.Lisans;

// Merkez şube listesini şube tablosuna bire bir uygular: eşleşeni günceller,
// yenisini açar, listede olmayanı pasifleştirir. Eşleştirme işletme numarasıyla, numarası
// yazılmamış şubede kısa adla (slug) yapılır; bulunamazsa yeni açılır.
public class SubeListesiUygulayici
{
    private readonly RestoranDbContext _baglam;
    private readonly ISubeService _subeServisi;
    private readonly ILogger _gunluk;

    public SubeListesiUygulayici(
        RestoranDbContext baglam,
        ISubeService subeServisi,
        ILogger gunluk)
    {
        _baglam = baglam;
        _subeServisi = subeServisi;
        _gunluk = gunluk;
    }

    public async Task<SubeSenkronSonucu> UygulaAsync(IReadOnlyList<LisansSubeKaydi> liste)
    {
        // IgnoreQueryFilters lets rows hidden by query filters be matched; Guncelle then clears
        // RowIsDeleted on a matched row.
        var yerel = await _baglam.Subeler.IgnoreQueryFilters().ToListAsync();
        // Entries without a slug are dropped and not counted in the total.
        var kayitlar = liste.Where(w => !string.IsNullOrWhiteSpace(w.KisaSlug)).ToList();
        var eslesenler = new HashSet<Guid>();
        var eklenen = 0;
        var guncellenen = 0;

        foreach (var kayit in kayitlar)
        {
            var sube = Eslestir(yerel, kayit);
            if (sube is null)
            {
                if (await EkleAsync(kayit))
                {
                    eklenen++;
                }
            }
            else
            {
                eslesenler.Add(sube.Id);
                if (Guncelle(sube, kayit, yerel))
                {
                    guncellenen++;
                }
            }
        }

        // Branches created in this pass are not in yerel, so they are never deactivated here.
        var pasifeAlinan = PasifeAl(yerel, eslesenler);
        await _baglam.SaveChangesAsync();
        return new SubeSenkronSonucu(kayitlar.Count, eklenen, pasifeAlinan, guncellenen);
    }

    /// <summary>
    /// Central branches never match; the slug fallback only considers branches with no number yet,
    /// so a numbered branch is never relinked by slug.
    /// </summary>
    public static Sube? Eslestir(List<Sube> yerel, LisansSubeKaydi kayit)
        => yerel.FirstOrDefault(w => !w.MerkezMi && w.SubeIsletmeNo == kayit.IsletmeNo)
           ?? yerel.FirstOrDefault(w => !w.MerkezMi
                                        && w.SubeIsletmeNo == null
                                        && w.SunucuSlug == kayit.KisaSlug);

    private static string AdiBul(LisansSubeKaydi kayit)
        => kayit.SubeAdi ?? kayit.Unvan ?? kayit.KisaSlug;

    // Uygulanan alanların yerelde elle değiştirilmesi sonraki senkronda geri alınır.
    private static bool Guncelle(Sube sube, LisansSubeKaydi kayit, List<Sube> yerel)
    {
        var ad = AdiBul(kayit);
        var degisti = sube.SunucuSlug != kayit.KisaSlug
                      || sube.SubeIsletmeNo != kayit.IsletmeNo
                      || sube.RowIsActive != kayit.AktifMi
                      || sube.RowIsDeleted;

        // The list's name is taken only if no other local row already uses it; otherwise the old
        // name stays and the name alone does not count as an update.
        if (sube.Ad != ad && !yerel.Any(w => w.Id != sube.Id && w.Ad == ad))
        {
            sube.Ad = ad;
            degisti = true;
        }

        sube.SunucuSlug = kayit.KisaSlug;
        sube.SubeIsletmeNo = kayit.IsletmeNo;
        sube.RowIsActive = kayit.AktifMi;
        sube.RowIsDeleted = false;
        return degisti;
    }

    private async Task<bool> EkleAsync(LisansSubeKaydi kayit)
    {
        if (!kayit.AktifMi)
        {
            // Merkezde pasif olan şube yeni açılmaz.
            return false;
        }

        var sonuc = await _subeServisi.AddAsync(new SubeReq
        {
            Ad = AdiBul(kayit),
            SunucuSlug = kayit.KisaSlug,
            SubeIsletmeNo = kayit.IsletmeNo,
            MerkezMi = false,
            Aktif = true,
        });

        // A failed add is logged and skipped; it is not counted and does not stop the pass.
        if (!sonuc.IsSuccess)
        {
            _gunluk.LogWarning(
                "Şube eklenemedi ({SubeAdi}): {Neden}",
                AdiBul(kayit),
                sonuc.Msg ?? sonuc.Detail);
        }

        return sonuc.IsSuccess;
    }

    private static int PasifeAl(List<Sube> yerel, HashSet<Guid> eslesenler)
    {
        // Only non-central, active, undeleted branches with a slug are candidates, so branches
        // never linked to the server keep their state. Example: local A (slug a), B (slug b), C
        // (no slug), list [a]: only B is deactivated, giving 1.
        var pasifeAlinacaklar = yerel
            .Where(w => !w.MerkezMi
                        && !string.IsNullOrWhiteSpace(w.SunucuSlug)
                        && w.RowIsActive
                        && !w.RowIsDeleted
                        && !eslesenler.Contains(w.Id))
            .ToList();

        foreach (var sube in pasifeAlinacaklar)
        {
            sube.RowIsActive = false;
        }

        return pasifeAlinacaklar.Count;
    }
}
