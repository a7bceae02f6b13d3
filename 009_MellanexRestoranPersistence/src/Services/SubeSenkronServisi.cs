/*
 * Keeps a branch installation and the head-office installation in step over HTTP. On the branch,
 * MerkezleEsitleAsync reads stored stamps and pending ids from settings, builds a package of
 * changed rows for each catalog table and posts it to the center. It then applies the center's
 * reply and saves the new stamps in one transaction. On the center, MerkezdeUygulaAsync checks the
 * branch license and schema version, writes the incoming rows, and pulls the center's changes
 * since the branch's pull stamp. All database work goes through IslemIcindeAsync, and each side
 * publishes an event once rows were written.
 */
#region Usings

using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging;
using Npgsql;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Lisans;
using Mellanex.Restoran.Application.Dtos.Senkron;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Extensions;

using Mellanex.Restoran.Persistence.Senkron;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

#endregion

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// One service holds both sides of the exchange; which side runs depends on the entry method
/// called, not on configuration.
/// </summary>
public class SubeSenkronServisi : ISubeSenkronServisi
{
    private readonly RestoranDbContext _context;
    private readonly ISubeLisansDogrulayici _subeLisansDogrulayici;
    private readonly ILisansAnahtarKaynagi _anahtarKaynagi;
    private readonly IKurulumTuruKaynagi _kurulumTuru;
    private readonly IOlayYayinServisi _olayYayinServisi;
    private readonly IHttpClientFactory _httpFabrikasi;
    private readonly ILogger<SubeSenkronServisi> _gunluk;

    public SubeSenkronServisi(RestoranDbContext context, ISubeLisansDogrulayici subeLisansDogrulayici,
        ILisansAnahtarKaynagi anahtarKaynagi, IKurulumTuruKaynagi kurulumTuru,
        IOlayYayinServisi olayYayinServisi, IHttpClientFactory httpFabrikasi, ILogger<SubeSenkronServisi> gunluk)
    {
        _context = context;
        _subeLisansDogrulayici = subeLisansDogrulayici;
        _anahtarKaynagi = anahtarKaynagi;
        _kurulumTuru = kurulumTuru;
        _olayYayinServisi = olayYayinServisi;
        _httpFabrikasi = httpFabrikasi;
        _gunluk = gunluk;
    }

    /// <summary>
    /// Rebuilt from the EF model on every access; its table order is the order in which incoming
    /// rows are applied and outgoing rows are read.
    /// </summary>
    private IReadOnlyList<SenkronTabloBilgisi> Katalog => SenkronKatalogu.Tablolar(_context.Model);

    /// <summary>
    /// Center side: the branch license must resolve to an identity (else 403), the schema versions
    /// must match (else 409) and the branch must exist at the center (else 404) before any row is
    /// written.
    /// </summary>
    public async Task<MellanexResultDto<SenkronYaniti>> MerkezdeUygulaAsync(
        string subeLisansi, SenkronPaketi paket)
    {
        var sonuc = new MellanexResultDto<SenkronYaniti>();

        var kimlik = _subeLisansDogrulayici.SubeKimligiCoz(subeLisansi);
        if (kimlik == null)
            return sonuc.Set(HttpStatusCode.Forbidden, "Şube lisansı doğrulanamadı; veri eşitlemesi reddedildi.");

        // The version is the last migration name, so both installations must have applied exactly
        // the same latest migration.
        if (paket.Surum != SemaSurumu())
            return sonuc.Set(HttpStatusCode.Conflict,
                "Şube ve merkez farklı sürümde; eşitleme için iki kurulumu da aynı sürüme güncelleyin.");

        // Query filters are ignored so that a branch hidden by global filters is still found.
        var sube = await _context.Subeler.AsNoTracking().IgnoreQueryFilters()
            .LisansaAit(kimlik).FirstOrDefaultAsync();
        if (sube == null)
            return sonuc.Set(HttpStatusCode.NotFound,
                "Bu şube merkezde tanımlı değil; önce merkez yönetim panelinden şubeyi açın.");

        // Rows, cleanup, settings and the pull run in a single transaction, so a failure leaves
        // nothing half-applied.
        sonuc.Result = await IslemIcindeAsync(async veritabani =>
            await MerkezIsleminiYapAsync(veritabani, sube, paket));

        _gunluk.LogInformation("Şube eşitlemesi uygulandı: {Sube}, {Uygulanan} satır yazıldı, {Atlanan} satır atlandı",
            sube.Ad, sonuc.Result!.UygulananSatir, sonuc.Result.AtlananSatir);

        // The event is published only after commit and only when at least one row was actually
        // written.
        if (sonuc.Result.UygulananSatir > 0)
            await EsitlemeOlayiniYayinlaAsync(sube.Id);

        return sonuc;
    }

    /// <summary>
    /// Branch side. Returns false without contacting anyone when the center address or license is
    /// missing or this is not a branch installation. Returns true when another round has work: the
    /// package was cut short or the center sent changes.
    /// </summary>
    public async Task<bool> MerkezleEsitleAsync(CancellationToken jeton)
    {
        var adres = await AyarOkuAsync("devralma.merkez-adresi");
        var lisans = _anahtarKaynagi.Oku();
        if (adres == null || string.IsNullOrWhiteSpace(lisans) || !await _kurulumTuru.SubeKurulumuMuAsync())
            return false;

        var damgalar = DamgalariCoz(await AyarOkuAsync("senkron.gonderim-damgalari"));
        // An unparseable or absent pull stamp becomes null, which the center treats as a first
        // pull.
        DateTime? cekme = DateTime.TryParse(await AyarOkuAsync("senkron.cekme-damgasi"), out var c) ? c : null;
        var bekleyenler = BekleyenleriCoz(await AyarOkuAsync("senkron.bekleyen-kayitlar"));

        var (paket, yeniDamgalar, dahaVar) = await PaketHazirlaAsync(damgalar, cekme, bekleyenler);
        paket.KurulumKimligi = await KurulumKimligiAsync();

        // A rejected or empty reply throws here, before any stamp is saved, so the same rows are
        // read and sent again on the next run.
        var yanit = await MerkezeGonderAsync(adres, lisans.Trim(), paket, jeton);
        // Applying the reply and saving the new stamps share one transaction; the count returned
        // is the number of rows written locally.
        if (await IslemIcindeAsync(veritabani => SubedeUygulaAsync(veritabani, yanit, yeniDamgalar)) > 0)
        {
            var sube = await YerelSubeIdAsync();
            await EsitlemeOlayiniYayinlaAsync(sube);
        }

        _gunluk.LogInformation("Merkeze eşitleme gönderildi: {Tablo} tablo, merkezde {Uygulanan} satır yazıldı, merkezden {Gelen} tablo geldi",
            paket.Tablolar.Count, yanit.UygulananSatir, yanit.MerkezDegisiklikleri.Count);

        return dahaVar || yanit.MerkezDegisiklikleri.Count > 0;
    }

    /// <summary>
    /// A first connection is either a branch never synced (SenkronBaslangici null) or a new
    /// installation id replacing a stored one. For example, stored "a" and received "b" triggers
    /// cleanup, while no stored id and received "b" only records "b".
    /// </summary>
    private async Task<SenkronYaniti> MerkezIsleminiYapAsync(
        SenkronVeritabani veritabani, Sube sube, SenkronPaketi paket)
    {
        var kimlikAnahtari = "senkron.kurulum." + sube.Id;
        var kayitliKimlik = await AyarOkuAsync(kimlikAnahtari);
        var yeniKimlik = !string.IsNullOrWhiteSpace(paket.KurulumKimligi) && paket.KurulumKimligi != kayitliKimlik;
        var ilkBaglanti = sube.SenkronBaslangici == null || (yeniKimlik && kayitliKimlik != null);

        if (ilkBaglanti)
            await IlkBaglantiTemizliginiYapAsync(veritabani, sube.Id);

        if (yeniKimlik)
            await AyarYazAsync(veritabani, kimlikAnahtari, paket.KurulumKimligi!);

        var uygulayici = new SenkronUygulayici(veritabani, merkezMi: true);
        // On the center every table is written with this branch's id, regardless of the table's
        // own branch column.
        await TablolariUygulaAsync(uygulayici, paket.Tablolar, _ => sube.Id);
        if (uygulayici.Atlanan > 0)
            _gunluk.LogWarning("Eşitlemede benzersizlik çakışması nedeniyle yazılamayan satırlar ({Kaynak}): {Satirlar}",
                sube.Ad, string.Join(", ", uygulayici.AtlananSatirlar));

        var simdi = await veritabani.SimdiAsync();
        // The package stamp wins when present. Otherwise a first connection starts at now, so
        // nothing is pulled, and a later connection starts at MinValue, so everything is pulled.
        // When the start is not before now, nothing is pulled and the start itself is returned as
        // the next pull stamp.
        var baslangic = paket.CekmeDamgasi ?? (ilkBaglanti ? simdi : DateTime.MinValue);

        var (tablolar, yeniDamga) = baslangic < simdi
            ? await new SenkronCekici(veritabani, Katalog).CekAsync(sube.Id, baslangic, simdi)
            : ([], baslangic);

        await veritabani.CalistirAsync(SenkronSql.SubeDurumunuYaz,
            SenkronVeritabani.Kimlik("sube", sube.Id), SenkronVeritabani.Tarih("simdi", simdi));

        return new SenkronYaniti
        {
            UygulananSatir = uygulayici.Uygulanan,
            AtlananSatir = uygulayici.Atlanan,
            AtlananKayitlar = uygulayici.AtlananSatirlar,
            CekmeDamgasi = yeniDamga,
            MerkezDegisiklikleri = tablolar,
            GizliSayfalar = await AyarOkuAsync("sube.gizli-sayfalar") ?? JsonSerializer.Serialize(Array.Empty<string>()),
            SubeKodu = sube.Kod,
            AnonimMod = await AyarOkuAsync("gizlilik.anonim-mod"),
            MarkaMetni = await AyarOkuAsync("gizlilik.marka-metni")
        };
    }

    private async Task IlkBaglantiTemizliginiYapAsync(SenkronVeritabani veritabani, Guid sube)
    {
        foreach (var tablo in Katalog.Where(w => w.SubeKolonuVar))
            await veritabani.CalistirAsync(SenkronSql.IlkBaglantiTemizligi(tablo), SenkronVeritabani.Kimlik("sube", sube));
    }

    private async Task TablolariUygulaAsync(SenkronUygulayici uygulayici,
        List<SenkronTablosu> gelenler, Func<SenkronTabloBilgisi, Guid?> subeSecici)
    {
        // If a table appears more than once in the package, only its last entry is kept.
        var sozluk = gelenler.GroupBy(g => g.Tablo)
            .ToDictionary(k => k.Key, v => v.Last().Satirlar);

        foreach (var tablo in Katalog)
            if (sozluk.TryGetValue(tablo.Tablo, out var satirlar))
                await uygulayici.TabloyuUygulaAsync(tablo, satirlar, subeSecici(tablo));
    }

    /// <summary>
    /// Reads rows changed after each table's stored (time, id) stamp, plus rows listed as pending
    /// for that table. Returns the package, the stamps to save after a successful send, and whether
    /// rows were left behind.
    /// </summary>
    private async Task<(SenkronPaketi Paket, Dictionary<string, SenkronDamgasi> Damgalar, bool DahaVar)>
        PaketHazirlaAsync(Dictionary<string, SenkronDamgasi> damgalar,
            DateTime? cekme, ILookup<string, Guid> bekleyenler)
    {
        var paket = new SenkronPaketi { Surum = SemaSurumu(), CekmeDamgasi = cekme };
        var yeni = new Dictionary<string, SenkronDamgasi>(damgalar);
        var dahaVar = false;

        // The transaction returns 0 only because the helper needs a result; reading here shares
        // the replica-role setting and the server clock.
        await IslemIcindeAsync(async veritabani =>
        {
            var simdi = await veritabani.SimdiAsync();
            var oturmus = new SenkronDamgasi(simdi - SenkronSabitleri.OturmaSuresi, Guid.Empty);
            var toplam = 0;

            foreach (var tablo in Katalog)
            {
                // The size check runs before a table is read, so a package can exceed
                // PaketEnCokKarakter by one table's text; tables after the break keep their old
                // stamps.
                if (toplam >= SenkronSabitleri.PaketEnCokKarakter)
                {
                    dahaVar = true;
                    break;
                }

                // A table with no stored stamp starts from MinValue and an empty id, meaning all
                // of its rows.
                var bas = damgalar.GetValueOrDefault(tablo.Tablo) ?? new SenkronDamgasi(DateTime.MinValue, Guid.Empty);
                // The query must return the row JSON, its change time and its id as columns 0, 1
                // and 2; they are cast that way below.
                var satirlar = await veritabani.OkuAsync(SenkronSql.DegisenSatirlar(tablo), SenkronVeritabani.Tarih("tarih", bas.Tarih), SenkronVeritabani.Kimlik("id", bas.Id));

                // A lookup returns an empty sequence for a table with no pending ids, which skips
                // the extra query.
                var eski = await BekleyenSatirlariOkuAsync(
                    veritabani, tablo, bekleyenler[tablo.Tablo].ToArray());

                if (satirlar.Count == 0 && eski.Count == 0)
                    continue;

                IEnumerable<string> tumu = satirlar.Select(s => (string)s[0])
                    .Concat(eski);
                // Row texts are joined into one JSON array string; its character length is what
                // counts toward the package limit.
                var json = $"[{string.Join(",", tumu)}]";
                toplam += json.Length;

                paket.Tablolar.Add(new SenkronTablosu { Tablo = tablo.Tablo, Satirlar = json });

                if (satirlar.Count > 0)
                {
                    var son = satirlar[^1];
                    // The last row read gives the stamp the next run would start after.
                    var gidis = new SenkronDamgasi((DateTime)son[1], (Guid)son[2]);
                    var dolu = satirlar.Count >= SenkronSabitleri.TabloBasinaEnCokSatir;
                    // A full table (per-table row cap reached) advances exactly to its last row
                    // and marks more work. Otherwise the stamp is combined from the starting
                    // stamp, the last row and the settle stamp (now minus OturmaSuresi) through
                    // Kucugu and Buyugu.
                    yeni[tablo.Tablo] = dolu ? gidis : SenkronDamgasi.Buyugu(bas, SenkronDamgasi.Kucugu(gidis, oturmus));
                    dahaVar |= dolu;
                }
            }

            return 0;
        });

        return (paket, yeni, dahaVar);
    }

    /// <summary>
    /// Posts the package to the center's /api/SubeSenkron endpoint with the license in the
    /// X-Sube-Lisansi header. A non-success status throws with its code and body, and a null
    /// deserialized body throws too.
    /// </summary>
    private async Task<SenkronYaniti> MerkezeGonderAsync(
        string adres, string lisans, SenkronPaketi paket, CancellationToken jeton)
    {
        var istemci = _httpFabrikasi.CreateClient(nameof(SubeSenkronServisi));
        istemci.Timeout = TimeSpan.FromSeconds(SenkronSabitleri.IstemciZamanAsimiSn);

        using var istek = new HttpRequestMessage(HttpMethod.Post,
            adres.TrimEnd('/') + "/api/SubeSenkron")
        { Content = JsonContent.Create(paket, options: JsonAyar) };
        istek.Headers.Add("X-Sube-Lisansi", lisans);

        using var yanit = await istemci.SendAsync(istek, jeton);
        var icerik = await yanit.Content.ReadAsStringAsync(jeton);
        if (!yanit.IsSuccessStatusCode)
            throw new HttpRequestException(
                $"Merkez eşitlemeyi kabul etmedi ({(int)yanit.StatusCode}): {icerik}");

        return JsonSerializer.Deserialize<SenkronYaniti>(icerik, JsonAyar)
               ?? throw new HttpRequestException("Merkezden boş yanıt geldi.");
    }

    /// <summary>
    /// Branch side of the reply. Tables whose branch column may be null get no branch id, and all
    /// others get the local branch. The stamps prepared before sending are saved only here, after
    /// the center accepted the package.
    /// </summary>
    private async Task<int> SubedeUygulaAsync(
        SenkronVeritabani veritabani, SenkronYaniti yanit, Dictionary<string, SenkronDamgasi> damgalar)
    {
        var yerelSube = await YerelSubeIdAsync();
        var uygulayici = new SenkronUygulayici(veritabani, merkezMi: false);
        await TablolariUygulaAsync(uygulayici, yanit.MerkezDegisiklikleri, tablo =>
            tablo.SubeKolonuBosOlabilir ? null : yerelSube);
        if (uygulayici.Atlanan > 0)
            _gunluk.LogWarning("Eşitlemede benzersizlik çakışması nedeniyle yazılamayan satırlar ({Kaynak}): {Satirlar}",
                "merkez", string.Join(", ", uygulayici.AtlananSatirlar));

        await AyarYazAsync(veritabani, "senkron.gonderim-damgalari", JsonSerializer.Serialize(damgalar, JsonAyar));
        // The round-trip "O" format is read back by DateTime.TryParse in MerkezleEsitleAsync.
        await AyarYazAsync(veritabani, "senkron.cekme-damgasi", yanit.CekmeDamgasi.ToString("O"));
        // The center's skipped records replace the local pending list, so those rows are sent
        // again by id on the next run.
        await AyarYazAsync(veritabani, "senkron.bekleyen-kayitlar", JsonSerializer.Serialize(yanit.AtlananKayitlar, JsonAyar));
        // Settings the center returns as null keep their local value.
        if (yanit.GizliSayfalar != null)
            await AyarYazAsync(veritabani, "sube.gizli-sayfalar", yanit.GizliSayfalar);
        if (yanit.AnonimMod != null)
            await AyarYazAsync(veritabani, "gizlilik.anonim-mod", yanit.AnonimMod);

        if (yanit.MarkaMetni != null)
            await AyarYazAsync(veritabani, "gizlilik.marka-metni", yanit.MarkaMetni);

        if (!string.IsNullOrWhiteSpace(yanit.SubeKodu))
            await veritabani.CalistirAsync(SenkronSql.SubeKodunuYaz,
                SenkronVeritabani.Kimlik("sube", yerelSube), SenkronVeritabani.Metin("kod", yanit.SubeKodu!));

        return uygulayici.Uygulanan;
    }

    /// <summary>
    /// The whole delegate, transaction included, runs inside the execution strategy, so a retrying
    /// strategy repeats all of its work. The casts require the Npgsql provider.
    /// </summary>
    private async Task<T> IslemIcindeAsync<T>(Func<SenkronVeritabani, Task<T>> is_)
    {
        var strateji = _context.Database.CreateExecutionStrategy();
        return await strateji.ExecuteAsync(async () =>
        {
            await using var islem = await _context.Database.BeginTransactionAsync();
            var veritabani = new SenkronVeritabani(
                (NpgsqlConnection)_context.Database.GetDbConnection(), (NpgsqlTransaction)islem.GetDbTransaction());

            // SET LOCAL lasts only until this transaction ends. The replica role stops PostgreSQL
            // from firing ordinary triggers, including foreign-key checks, while synced rows are
            // written.
            await veritabani.CalistirAsync("SET LOCAL session_replication_role = replica");

            var sonuc = await is_(veritabani);
            await islem.CommitAsync();
            return sonuc;
        });
    }

    private async Task EsitlemeOlayiniYayinlaAsync(Guid sube)
    {
        // One event is published on each configured channel, carrying the branch id.
        foreach (var kanal in SenkronSabitleri.YayinKanallari)
            await _olayYayinServisi.YayinlaAsync(kanal, nameof(Sube), sube,
                "SubeVerisiEsitlendi", new { subeId = sube });
    }

    /// <summary>
    /// Picks the first non-deleted branch, with non-center branches before center ones and then the
    /// oldest first. FirstAsync throws when no branch exists.
    /// </summary>
    private Task<Guid> YerelSubeIdAsync() =>
        _context.Subeler.AsNoTracking().IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted).OrderBy(o => o.MerkezMi)
            .ThenBy(o => o.RowCreatedDate).Select(s => s.Id).FirstAsync();

    /// <summary>
    /// Created once and saved through the context outside any sync transaction. Later calls return
    /// the stored value, a 32-character hex Guid.
    /// </summary>
    private async Task<string> KurulumKimligiAsync()
    {
        var mevcut = await AyarOkuAsync("senkron.kurulum-kimligi");
        if (mevcut != null)
            return mevcut;

        var yeni = Guid.NewGuid().ToString("N");
        _context.Set<SistemAyar>().Add(new SistemAyar { Anahtar = "senkron.kurulum-kimligi", Deger = yeni });
        await _context.SaveChangesAsync();
        return yeni;
    }

    /// <summary>
    /// Empty when the model has no migrations.
    /// </summary>
    private string SemaSurumu() => _context.Database.GetMigrations().LastOrDefault() ?? string.Empty;

    private async Task<string?> AyarOkuAsync(string anahtar)
    {
        var deger = await _context.Set<SistemAyar>().AsNoTracking()
            .Where(w => w.Anahtar == anahtar && !w.RowIsDeleted)
            .Select(s => s.Deger).FirstOrDefaultAsync();
        // Blank values count as absent, so callers see null for both a missing and an empty
        // setting.
        return string.IsNullOrWhiteSpace(deger) ? null : deger;
    }

    private static Task<int> AyarYazAsync(SenkronVeritabani veritabani, string anahtar, string deger) =>
        veritabani.CalistirAsync(SenkronSql.AyarYaz, SenkronVeritabani.Metin("anahtar", anahtar), SenkronVeritabani.Metin("deger", deger));

    private static async Task<List<string>> BekleyenSatirlariOkuAsync(
        SenkronVeritabani veritabani, SenkronTabloBilgisi tablo, Guid[] idler)
    {
        if (idler.Length == 0)
            return [];

        // All pending ids go as one uuid array parameter.
        var parametre = new NpgsqlParameter("idler", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Uuid) { Value = idler };
        return (await veritabani.OkuAsync(SenkronSql.IdIleSatirlar(tablo), parametre))
            .Select(s => (string)s[0]).ToList();
    }

    /// <summary>
    /// Each entry has the form "table/guid". Entries that do not split into exactly two parts or
    /// carry an invalid Guid are dropped, so "a/b/c" is ignored. Invalid JSON text makes
    /// Deserialize throw.
    /// </summary>
    private static ILookup<string, Guid> BekleyenleriCoz(string? metin)
    {
        var ham = metin != null
            ? JsonSerializer.Deserialize<List<string>>(metin, JsonAyar) ?? []
            : [];
        return ham.Select(s => s.Split('/'))
            .Where(w => w.Length == 2 && Guid.TryParse(w[1], out _))
            .ToLookup(k => k[0], v => Guid.Parse(v[1]));
    }

    /// <summary>
    /// Invalid or missing JSON yields an empty map, which makes every table start again from the
    /// beginning.
    /// </summary>
    private static Dictionary<string, SenkronDamgasi> DamgalariCoz(string? metin)
    {
        if (metin == null)
            return new Dictionary<string, SenkronDamgasi>();

        try
        {
            return JsonSerializer.Deserialize<Dictionary<string, SenkronDamgasi>>(metin, JsonAyar)
                   ?? new Dictionary<string, SenkronDamgasi>();
        }
        catch (JsonException)
        {
            return new Dictionary<string, SenkronDamgasi>();
        }
    }

    /// <summary>
    /// Web defaults use camelCase names and case-insensitive reading on both request and stored
    /// settings.
    /// </summary>
    private static readonly JsonSerializerOptions JsonAyar = new(JsonSerializerDefaults.Web);
}
