/*
 * Backs up and restores a branch's table data as a zip archive holding a single yedek.json
 * document, which has a "baslik" header object and a "tablolar" array of tables with their rows.
 * The table list comes from YedekKatalogu. SemaAsync reports row counts and columns, and AlAsync
 * writes the selected tables through YedekYazici. InceleAsync summarises an uploaded archive,
 * while GeriYukleAsync checks its header against the license and the current branch and then loads
 * rows through YedekYukleyici inside one transaction. Raw commands run on the DbContext's own
 * Npgsql connection, which BaglamAsync opens when it is closed.
 */
using System.IO.Compression;
using System.Net;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Npgsql;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Yedek;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services.Yedek;

public partial class VeriYedekServisi : IVeriYedekServisi
{
    /// <summary>
    /// Its underlying Npgsql connection is also used directly for raw SQL through YedekBaglami.
    /// </summary>
    private readonly RestoranDbContext context;
    private readonly IAktifSubeSaglayici aktifSube;
    /// <summary>
    /// Supplies the IsletmeNo written into every header and compared on restore.
    /// </summary>
    private readonly ILisansSlugKaynagi lisans;

    public VeriYedekServisi(RestoranDbContext context, IAktifSubeSaglayici aktifSube, ILisansSlugKaynagi lisans)
    {
        this.context = context;
        this.aktifSube = aktifSube;
        this.lisans = lisans;
    }

    /// <summary>
    /// Runs one count query per catalog table, in sequence, on the shared connection.
    /// </summary>
    public async Task<MellanexResultDto<List<YedekTabloRes>>> SemaAsync()
    {
        var baglam = await BaglamAsync();
        var sonuc = new List<YedekTabloRes>();
        foreach (var tablo in new YedekKatalogu(context).Tablolar())
            sonuc.Add(await TabloResAsync(tablo, baglam));

        return new MellanexResultDto<List<YedekTabloRes>> { Result = sonuc };
    }

    public async Task<MellanexResultDto<YedekDosyasi>> AlAsync(YedekAlReq req, CancellationToken iptal)
    {
        var katalog = new YedekKatalogu(context).Tablolar().ToDictionary(t => t.Tablo);
        // Requested tables that the catalog does not know are dropped silently, so a request made
        // up only of unknown names gets BadRequest.
        var secilenler = req.Tablolar.Where(s => katalog.ContainsKey(s.Tablo)).ToList();
        if (secilenler.Count == 0)
            return new MellanexResultDto<YedekDosyasi>().Set(HttpStatusCode.BadRequest, "Yedeklenecek en az bir tablo seçin.");

        var baglam = await BaglamAsync();
        var tablolar = secilenler.Select(s => (katalog[s.Tablo], Kolonlar(katalog[s.Tablo], s.Sutunlar))).ToList();
        var veri = await ArsivOlusturAsync(baglam, tablolar, iptal);
        // The file name uses local time, while the header's Tarih is stored in UTC.
        var ad = $"mellanex-veri-yedegi-{DateTime.Now:yyyyMMdd-HHmmss}.zip";
        return new MellanexResultDto<YedekDosyasi> { Result = new(veri, ad) };
    }

    public async Task<MellanexResultDto<YedekIncelemeRes>> InceleAsync(Stream arsiv, CancellationToken iptal)
    {
        using var belge = await BelgeOkuAsync(arsiv, iptal);
        if (belge == null)
            return new MellanexResultDto<YedekIncelemeRes>().Set(HttpStatusCode.BadRequest, "Yedek dosyası okunamadı.");

        var baslik = JsonSerializer.Deserialize<YedekBasligi>(belge.RootElement.GetProperty("baslik"), JsonAyarlari)!;
        var katalog = new YedekKatalogu(context).Tablolar().ToDictionary(t => t.Tablo);
        // On inspection an incompatible header does not fail the call; it is reported through
        // UygunMu and Neden so the caller can show why.
        var neden = await UygunsuzlukAsync(baslik);
        var ozetler = belge.RootElement.GetProperty("tablolar").EnumerateArray().Select(t => Ozet(t, katalog)).ToList();

        return new MellanexResultDto<YedekIncelemeRes>
        {
            Result = new YedekIncelemeRes
            {
                IsletmeNo = baslik.IsletmeNo,
                SubeAdi = baslik.SubeAdi,
                Tarih = baslik.Tarih,
                UygunMu = neden == null,
                Neden = neden,
                Tablolar = ozetler
            }
        };
    }

    public async Task<MellanexResultDto<YedekGeriYuklemeRes>> GeriYukleAsync(Stream arsiv, YedekGeriYukleReq req, CancellationToken iptal)
    {
        using var belge = await BelgeOkuAsync(arsiv, iptal);
        if (belge == null)
            return GeriYuklemeHatasi("Yedek dosyası okunamadı.");

        var neden = await UygunsuzlukAsync(JsonSerializer.Deserialize<YedekBasligi>(belge.RootElement.GetProperty("baslik"), JsonAyarlari)!);
        if (neden != null)
            return GeriYuklemeHatasi(neden);

        var katalog = new YedekKatalogu(context).Tablolar().ToDictionary(t => t.Tablo);
        // An empty req.Tablolar means every table in the archive; either way, names missing from
        // the catalog are skipped.
        var veriler = belge.RootElement.GetProperty("tablolar").EnumerateArray()
            .Where(t => req.Tablolar.Count == 0 || req.Tablolar.Contains(t.GetProperty("tablo").GetString()!))
            .Where(t => katalog.ContainsKey(t.GetProperty("tablo").GetString()!))
            .ToDictionary(t => t.GetProperty("tablo").GetString()!, t => t.GetProperty("satirlar"));
        if (veriler.Count == 0)
            return GeriYuklemeHatasi("Yedeklenecek en az bir tablo seçin.");

        return await YukleAsync(veriler, katalog, req.MevcutlariKaldir, iptal);
    }

    private async Task<MellanexResultDto<YedekGeriYuklemeRes>> YukleAsync(Dictionary<string, JsonElement> veriler, Dictionary<string, YedekTablosu> katalog, bool mevcutlariKaldir, CancellationToken iptal)
    {
        // Referenced tables are loaded first, all in one transaction.
        await using var islem = await context.Database.BeginTransactionAsync(iptal);
        // The loader's context carries the open transaction, so its commands join it.
        var yukleyici = new YedekYukleyici(await BaglamAsync(islem));
        var sonuc = new YedekGeriYuklemeRes();
        foreach (var tablo in YedekSiralayici.Sirala(veriler.Keys.Select(k => katalog[k]).ToList()))
        {
            // When MevcutlariKaldir is set, each table's existing rows are removed just before
            // that table is loaded, in the same dependency order.
            if (mevcutlariKaldir)
                await yukleyici.KaldirAsync(tablo, iptal);
            sonuc.Tablolar.Add(await yukleyici.TabloyuYukleAsync(tablo, veriler[tablo.Tablo], iptal));
        }
        // Nothing is committed until every table has loaded; if anything throws, the transaction
        // is disposed uncommitted and rolled back.
        await islem.CommitAsync(iptal);
        return new MellanexResultDto<YedekGeriYuklemeRes> { Result = sonuc };
    }

    private static MellanexResultDto<YedekGeriYuklemeRes> GeriYuklemeHatasi(string mesaj)
        => new MellanexResultDto<YedekGeriYuklemeRes>().Set(HttpStatusCode.BadRequest, mesaj);

    /// <summary>
    /// Returns null when the backup may be restored here, otherwise the first failing reason:
    /// format version other than 1, a different business number (ordinal compare), or a different
    /// branch id.
    /// </summary>
    private async Task<string?> UygunsuzlukAsync(YedekBasligi baslik)
    {
        if (baslik.Surum != 1)
            return "Bu yedek dosyasının sürümü desteklenmiyor.";
        if (!string.Equals(baslik.IsletmeNo, lisans.IsletmeNo, StringComparison.Ordinal))
            return "Bu yedek başka bir işletmeye ait; yalnız alındığı işletmeye yüklenebilir.";

        // The branch compared against is the active one or, if none is set, the default one.
        return baslik.SubeId == await SubeIdAsync() ? null : "Bu yedek başka bir şubeye ait; yalnız alındığı şubeye yüklenebilir.";
    }

    /// <summary>
    /// Falls back to the raw table name when the catalog has no display name for it; the count is
    /// the length of the "satirlar" array.
    /// </summary>
    private static YedekTabloOzeti Ozet(JsonElement tablo, Dictionary<string, YedekTablosu> katalog)
    {
        var ad = tablo.GetProperty("tablo").GetString()!;
        return new YedekTabloOzeti
        {
            Tablo = ad,
            Ad = katalog.TryGetValue(ad, out var t) ? t.Ad : ad,
            KayitSayisi = tablo.GetProperty("satirlar").GetArrayLength()
        };
    }

    /// <summary>
    /// An empty selection keeps every column; otherwise the selected ones plus every required one.
    /// Example: columns Id (non-null), Ad, Not (nullable) and KategoriId (references a table) with
    /// selection ["Ad"] gives Id, Ad, KategoriId.
    /// </summary>
    private static List<YedekKolonu> Kolonlar(YedekTablosu tablo, List<string> secilenler)
        => tablo.Kolonlar.Where(k => secilenler.Count == 0 || secilenler.Contains(k.Ozellik) || ZorunluMu(k)).ToList();

    /// <summary>
    /// A column is required if it cannot be null, references another table, or is RowIsActive.
    /// </summary>
    public static bool ZorunluMu(YedekKolonu kolon)
        => !kolon.BosOlabilir || kolon.HedefTablo != null || kolon.Ozellik == "RowIsActive";

    private async Task<byte[]> ArsivOlusturAsync(YedekBaglami baglam, List<(YedekTablosu, List<YedekKolonu>)> secilenler, CancellationToken iptal)
    {
        // KimlikleriOkuAsync runs over every selected table before any table is written.
        var yazici = new YedekYazici(baglam);
        foreach (var (tablo, _) in secilenler)
            await yazici.KimlikleriOkuAsync(tablo, iptal);

        using var bellek = new MemoryStream();
        // leaveOpen is true so bellek remains readable after the archive is disposed, which
        // finishes the zip before ToArray copies it.
        using (var arsiv = new ZipArchive(bellek, ZipArchiveMode.Create, true))
        {
            var girdi = arsiv.CreateEntry("yedek.json", CompressionLevel.Optimal);
            await using var akis = girdi.Open();
            await using (var json = new Utf8JsonWriter(akis))
            {
                json.WriteStartObject();
                json.WritePropertyName("baslik");
                // Written with the same JsonAyarlari that InceleAsync and GeriYukleAsync use to
                // read it back.
                JsonSerializer.Serialize(json, await BaslikAsync(baglam.SubeId), JsonAyarlari);

                json.WriteStartArray("tablolar");
                foreach (var (tablo, kolonlar) in secilenler)
                    await yazici.TabloyuYazAsync(json, tablo, kolonlar, iptal);
                json.WriteEndArray();
                json.WriteEndObject();
            }
        }
        return bellek.ToArray();
    }

    private async Task<YedekBasligi> BaslikAsync(Guid subeId)
    {
        // Query filters are bypassed so the branch name is found by id alone; SubeAdi stays null
        // if no branch matches.
        var ad = await context.Subeler.IgnoreQueryFilters()
            .Where(w => w.Id == subeId).Select(s => s.Ad).FirstOrDefaultAsync();
        return new YedekBasligi
        {
            Surum = 1,
            IsletmeNo = lisans.IsletmeNo,
            SubeId = subeId,
            SubeAdi = ad,
            Tarih = DateTime.UtcNow
        };
    }

    /// <summary>
    /// Returns null if the zip is invalid, yedek.json is missing or its JSON is malformed; other
    /// exceptions propagate.
    /// </summary>
    private static async Task<JsonDocument?> BelgeOkuAsync(Stream arsiv, CancellationToken iptal)
    {
        try
        {
            // The upload is buffered first so ZipArchive reads from a seekable in-memory stream.
            using var bellek = new MemoryStream();
            await arsiv.CopyToAsync(bellek, iptal);
            bellek.Position = 0;
            using var zip = new ZipArchive(bellek, ZipArchiveMode.Read);
            var girdi = zip.GetEntry("yedek.json");
            if (girdi == null)
                return null;

            await using var akis = girdi.Open();
            // ParseAsync reads the entry to the end, so the returned document does not depend on
            // the zip and buffer disposed here; the caller disposes it.
            return await JsonDocument.ParseAsync(akis, cancellationToken: iptal);
        }
        catch (Exception e) when (e is InvalidDataException or JsonException)
        {
            return null;
        }
    }

    private async Task<YedekTabloRes> TabloResAsync(YedekTablosu tablo, YedekBaglami baglam)
    {
        // The count is limited by the row condition YedekSuzgeci builds for this table and
        // context.
        await using var komut = YedekSuzgeci.Komut(baglam, $"SELECT COUNT(*) FROM {tablo.TamAd} WHERE {YedekSuzgeci.Kosul(tablo, baglam)}");
        // PostgreSQL returns COUNT(*) as bigint, hence the cast to long.
        var kayit = (long)(await komut.ExecuteScalarAsync())!;
        return new YedekTabloRes
        {
            Tablo = tablo.Tablo,
            Ad = tablo.Ad,
            Grup = tablo.Grup,
            KayitSayisi = kayit,
            SubeliMi = tablo.SubeliMi,
            Bagimliliklar = tablo.Hedefler.ToList(),
            Sutunlar = tablo.Kolonlar.Select(k => new YedekSutunuRes
            {
                Ad = k.Ozellik,
                Etiket = YedekKatalogu.SutunAdi(k.Ozellik),
                ZorunluMu = ZorunluMu(k)
            }).ToList()
        };
    }

    /// <summary>
    /// Opens the connection if needed and leaves it open for the raw commands. When a transaction
    /// is passed, its Npgsql transaction is attached so those commands run inside it.
    /// </summary>
    private async Task<YedekBaglami> BaglamAsync(IDbContextTransaction? islem = null)
    {
        var baglanti = (NpgsqlConnection)context.Database.GetDbConnection();
        if (baglanti.State != System.Data.ConnectionState.Open)
            await baglanti.OpenAsync();

        var subeId = await SubeIdAsync();
        // True only when a branch with this id exists and has MerkezMi set.
        var subeMi = await context.Subeler.IgnoreQueryFilters().AnyAsync(w => w.Id == subeId && w.MerkezMi);
        return new YedekBaglami(baglanti, islem?.GetDbTransaction() as NpgsqlTransaction, subeId, subeMi);
    }

    private async Task<Guid> SubeIdAsync()
        => aktifSube.AktifSubeId ?? await aktifSube.VarsayilanSubeIdGetirAsync();

    /// <summary>
    /// Web defaults mean camelCase names and case-insensitive reading, shared by writing and
    /// reading the header.
    /// </summary>
    private static readonly JsonSerializerOptions JsonAyarlari = new(JsonSerializerDefaults.Web);
}
