/*
 * Holds the anonymous-mode flag and the brand text that decide what receipt footers show. State is
 * read from gizlilik.* SistemAyar rows, falls back to configuration, and is cached under one key;
 * any change clears that key and re-reads. Before each uncached read, a configuration stamp can
 * copy install-time choices into the database once. Changes require a password checked against a
 * fixed hash, and failed attempts are counted per client in the cache and capped.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Gizlilik;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Gizlilik / Anonim Mod servisi. Durum önce SistemAyar kayıtlarından, yoksa yapılandırmadaki
/// "Gizlilik:AnonimMod" ve "Gizlilik:MarkaMetni" değerlerinden okunur ve önbellekte tutulur.
/// Mod değişikliği şifre ile korunur.
/// </summary>
public class GizlilikServisi : IGizlilikServisi
{
    /// <summary>
    /// Removing this single key forces the next DurumAsync call to re-read the database.
    /// </summary>
    private const string OnbellekAnahtari = "gizlilik.durum";

    private readonly RestoranDbContext _context;
    private readonly IConfiguration _yapilandirma;
    private readonly IMemoryCache _onbellek;
    private readonly IIsletmeProfilKaynagi _profilKaynagi;
    private readonly IMarkaUygulayici _markaUygulayici;

    public GizlilikServisi(
        RestoranDbContext context,
        IConfiguration yapilandirma,
        IMemoryCache onbellek,
        IIsletmeProfilKaynagi profilKaynagi,
        IMarkaUygulayici markaUygulayici)
    {
        _context = context;
        _yapilandirma = yapilandirma;
        _onbellek = onbellek;
        _profilKaynagi = profilKaynagi;
        _markaUygulayici = markaUygulayici;
    }

    public async Task<bool> AnonimMiAsync() => (await DurumAsync()).Anonim;

    public async Task<GizlilikDurumu> DurumAsync()
    {
        // A cached null is treated as a miss.
        if (_onbellek.TryGetValue(OnbellekAnahtari, out GizlilikDurumu onbellekli) && onbellekli is not null)
        {
            return onbellekli;
        }

        // Runs first so that a newly stamped install choice is already in the table when it is
        // read below.
        await KurucuSeciminiUygulaAsync();

        // Loads all non-deleted gizlilik.* rows into a dictionary. Two live rows with the same key
        // would make ToDictionaryAsync throw.
        var ayarlar = await _context.SistemAyarlari.AsNoTracking()
            .Where(w => w.Anahtar.StartsWith("gizlilik.") && !w.RowIsDeleted)
            .ToDictionaryAsync(k => k.Anahtar, v => v.Deger);

        // The database value wins only if it parses as a bool. A missing or unparseable row falls
        // back to configuration, where a missing value reads as false.
        var anonim = ayarlar.TryGetValue("gizlilik.anonim-mod", out var anonimAyari) && bool.TryParse(anonimAyari, out var anonimMi)
            ? anonimMi
            : _yapilandirma.GetValue<bool>("Gizlilik:AnonimMod");
        // For the brand, any existing row wins, even a blank one. A blank or null result then
        // becomes null in the state below.
        var markaDegeri = ayarlar.TryGetValue("gizlilik.marka-metni", out var markaAyari)
            ? markaAyari
            : _yapilandirma["Gizlilik:MarkaMetni"];

        var durum = new GizlilikDurumu(anonim,
            string.IsNullOrWhiteSpace(markaDegeri) ? null : markaDegeri.Trim());
        _onbellek.Set(OnbellekAnahtari, durum, GizlilikSabitleri.DurumOnbellekSuresi);
        return durum;
    }

    public async Task<string> FisAltBilgisiAsync()
    {
        var durum = await DurumAsync();
        // When not anonymous, returns the fixed product footer. When anonymous, returns the brand
        // text, else the business profile title, and it can be null if neither exists.
        return !durum.Anonim ? "Mellanex Sektörel Yazılım Çözümleri | mellanex.example" : durum.MarkaMetni
            ?? _profilKaynagi.Profil?.Unvan;
    }

    public async Task<MellanexResultDto<AnonimModRes>> AyarlaAsync(AnonimModReq req, string istemci)
    {
        var status = new MellanexResultDto<AnonimModRes>();

        // Kaba kuvvet koruması: istemci başına son pencerede en çok 5 hatalı deneme
        var denemeAnahtari = "gizlilik.deneme." + istemci;
        // Get<int> yields 0 when no counter exists, so a client's first attempt is never blocked.
        var hataliDeneme = _onbellek.Get<int>(denemeAnahtari);
        if (hataliDeneme >= GizlilikSabitleri.EnCokDeneme)
        {
            return status.Set(HttpStatusCode.TooManyRequests,
                "Çok fazla hatalı deneme yapıldı. Bir süre sonra yeniden deneyin.");
        }

        if (!SifreDogruMu(req.Sifre))
        {
            // Stores counter+1 for DenemePenceresi. Once the count reaches EnCokDeneme, further
            // tries are refused until the entry expires.
            _onbellek.Set(denemeAnahtari, hataliDeneme + 1, GizlilikSabitleri.DenemePenceresi);
            return status.Set(HttpStatusCode.Forbidden, "Şifre hatalı.");
        }

        // A correct password clears the counter, so earlier failures do not add up toward a later
        // block.
        _onbellek.Remove(denemeAnahtari);

        var durum = await KaydetAsync(req);
        status.Result = new AnonimModRes { Acik = durum.Anonim, MarkaMetni = durum.MarkaMetni };
        return status;
    }

    private async Task<GizlilikDurumu> KaydetAsync(AnonimModReq req)
    {
        // The previous flag is captured before writing so branding is re-applied only on a real
        // flip (for example false to true), not when only the brand text changes.
        var oncekiAnonim = (await DurumAsync()).Anonim;

        // A null field means leave it unchanged. Each write is saved separately by YazAsync.
        if (req.Acik is bool acik)
        {
            await YazAsync("gizlilik.anonim-mod", acik.ToString().ToLowerInvariant());
        }

        if (req.MarkaMetni is not null)
        {
            await YazAsync("gizlilik.marka-metni", Kirp(req.MarkaMetni));
        }

        // Without clearing the cache, DurumAsync would return the stale state from before the
        // writes.
        _onbellek.Remove(OnbellekAnahtari);
        var durum = await DurumAsync();
        if (durum.Anonim != oncekiAnonim)
        {
            _markaUygulayici.Uygula();
        }

        return durum;
    }

    /// <summary>
    /// Null or empty input fails without hashing. Otherwise the prefixed input is SHA-256 hashed
    /// and compared in fixed time, so comparison time does not depend on how many leading bytes
    /// match.
    /// </summary>
    public static bool SifreDogruMu(string sifre)
    {
        if (string.IsNullOrEmpty(sifre))
        {
            return false;
        }

        var ozet = SHA256.HashData(Encoding.UTF8.GetBytes("mellanex-anonim:" + sifre));
        var beklenen = Convert.FromHexString("0000000000000000000000000000000000000000000000000000000000000000");
        return CryptographicOperations.FixedTimeEquals(ozet, beklenen);
    }

    /// <summary>
    /// Trims, then keeps at most MarkaMetniUzunlugu characters: with a limit of L, a longer trimmed
    /// text keeps its first L characters and a shorter one is returned whole.
    /// </summary>
    private static string Kirp(string metin)
    {
        var kirpilmis = metin.Trim();
        return kirpilmis.Length <= GizlilikSabitleri.MarkaMetniUzunlugu ? kirpilmis : kirpilmis.Substring(0, GizlilikSabitleri.MarkaMetniUzunlugu);
    }

    /// <summary>Kurulumda yapılandırmaya yazılan seçimi SistemAyar'a yansıtır: damga bir kez
    /// uygulanır; kullanıcı sonradan DB üzerinden değiştirirse kendi değeri korunur.</summary>
    private async Task KurucuSeciminiUygulaAsync()
    {
        // A blank stamp turns off the install sync entirely.
        var damga = _yapilandirma["Gizlilik:KurulumDamgasi"];
        if (string.IsNullOrWhiteSpace(damga))
        {
            return;
        }

        var uygulanan = await _context.SistemAyarlari.AsNoTracking()
            .Where(w => w.Anahtar == "gizlilik.kurulum-damgasi" && !w.RowIsDeleted)
            .Select(s => s.Deger)
            .FirstOrDefaultAsync();
        // If the same stamp is already stored, the choice was applied before, and later user edits
        // in the database are left alone. A new stamp re-applies configuration once.
        if (uygulanan == damga)
        {
            return;
        }

        var modDegeri = _yapilandirma.GetValue<bool>("Gizlilik:AnonimMod");
        // A missing configuration mode is written as false.
        await YazAsync("gizlilik.anonim-mod", modDegeri.ToString().ToLowerInvariant());
        var markaDegeri = _yapilandirma["Gizlilik:MarkaMetni"];
        // A blank brand in configuration leaves any stored brand row unchanged.
        if (!string.IsNullOrWhiteSpace(markaDegeri))
        {
            await YazAsync("gizlilik.marka-metni", Kirp(markaDegeri));
        }
        // The stamp is written after the values, so a failure before this point leaves it
        // unrecorded and the sync runs again on the next uncached read.
        await YazAsync("gizlilik.kurulum-damgasi", damga);
        _markaUygulayici.Uygula();
    }

    private async Task YazAsync(string anahtar, string deger)
    {
        // The query is tracked, so assigning Deger on a found row is persisted by
        // SaveChangesAsync.
        var kayit = await _context.SistemAyarlari.FirstOrDefaultAsync(
            w => w.Anahtar == anahtar && !w.RowIsDeleted);

        if (kayit is null)
        {
            _context.SistemAyarlari.Add(new SistemAyar { Anahtar = anahtar, Deger = deger });
        }
        else
        {
            kayit.Deger = deger;
        }

        // Saves immediately, which also flushes any other pending changes on this shared context.
        await _context.SaveChangesAsync();
    }
}
