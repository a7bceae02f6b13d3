/*
 * Runs the branch side of taking over a central menu, in two forms. Inside one database,
 * MerkeziMenuyuDevralAsync clones the general categories, products, options, combos and recipes
 * (those with no branch) into branch-owned copies. It then moves the branch's QR entries and
 * prices onto those copies, and OzelMenusuOlmayanSubeleriDevralAsync repeats this for each
 * eligible branch. Across machines, a connection is saved with BaglantiKaydetAsync or an address
 * is typed, IstekGonderAsync files a request, and DurumSorgulaVeIceAktarAsync is called until the
 * centre approves and the package is imported. The target address and the pending request id live
 * in SistemAyar rows between calls, and each settings write saves the whole shared context.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Paylasim;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Paylasim;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Şube tarafındaki uçtan uca "merkeze katıl" akışını sürdürür: bağlantının tanımlanması, devralma isteğinin
/// merkeze iletilmesi, durumun sorgulanması ve onaylandığında paketin aynı işlemde içeri aktarılması.
/// </summary>
public class SubeDevralmaServisi : ISubeDevralmaServisi
{
    /// <summary>
    /// The one context for all steps. AyarYazAsync calls SaveChangesAsync on it, so any entities
    /// still tracked from an earlier step are saved along with a settings change.
    /// </summary>
    RestoranDbContext context;
    IHttpClientFactory httpFabrikasi;
    IKurulumTuruKaynagi kurulumTuru;
    ILisansAnahtarKaynagi anahtarKaynagi;
    ILisansSlugKaynagi slugKaynagi;
    IConfiguration yapilandirma;
    ILogger<SubeDevralmaServisi> gunluk;

    /// <summary>
    /// Settings key for the resolved centre address that later requests and status polls use. It is
    /// written by BaglantiKaydetAsync and by a successful IstekGonderAsync.
    /// </summary>
    const string MerkezAdresiAnahtari = "devralma.merkez-adresi";
    /// <summary>
    /// Settings key for the pending request id. Clearing stores an empty string, which AyarOkuAsync
    /// reads back as null, so an empty value means no request is pending.
    /// </summary>
    const string IstekIdAnahtari = "devralma.istek-id";
    const string SubeBulunamadi = "Şube bulunamadı.";
    const string ZatenDevralindi = "Bu şube merkezi menüyü zaten devralmış; kendi menüsünü kullanıyor.";

    /// <summary>
    /// Web defaults give camelCase names and case-insensitive reading, and the added converter
    /// reads and writes enums such as PaylasimDurumu by name instead of by number. Every request
    /// and response in this class uses these options.
    /// </summary>
    static readonly JsonSerializerOptions JsonAyar = new(JsonSerializerDefaults.Web)
    {
        Converters = { new JsonStringEnumConverter() }
    };

    public SubeDevralmaServisi(RestoranDbContext context, IHttpClientFactory httpFabrikasi,
        IKurulumTuruKaynagi kurulumTuru, ILisansAnahtarKaynagi anahtarKaynagi,
        ILisansSlugKaynagi slugKaynagi, IConfiguration yapilandirma, ILogger<SubeDevralmaServisi> gunluk)
    {
        this.context = context;
        this.httpFabrikasi = httpFabrikasi;
        this.kurulumTuru = kurulumTuru;
        this.anahtarKaynagi = anahtarKaynagi;
        this.slugKaynagi = slugKaynagi;
        this.yapilandirma = yapilandirma;
        this.gunluk = gunluk;
    }

    /// <summary>
    /// Gives one branch its own copy of the general menu. It returns NotFound for a missing or
    /// deleted branch and BadRequest once OzelUrunMenusu is set. Because this method sets that same
    /// flag, a second call does not copy again.
    /// </summary>
    public async Task<MellanexResultDto> MerkeziMenuyuDevralAsync(Guid subeId)
    {
        MellanexResultDto status = new MellanexResultDto();
        // IgnoreQueryFilters lets the lookup see the branch regardless of global filters, so
        // deletion is checked by hand instead.
        Sube? sube = await context.Subeler.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.Id == subeId && !w.RowIsDeleted);
        if (sube == null)
        {
            return status.Set(HttpStatusCode.NotFound, SubeBulunamadi);
        }
        if (sube.OzelUrunMenusu)
        {
            return status.Set(HttpStatusCode.BadRequest, ZatenDevralindi);
        }
        // The copies, the moved links and the flag are all saved by the single SaveChangesAsync
        // below and committed together. If any step throws, the transaction is disposed without a
        // commit.
        await using Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction islem =
            await context.Database.BeginTransactionAsync();
        // Order matters because each step needs the old-to-new id map of the one before it. The
        // category map feeds products, and the product map drives options, combos, recipes and the
        // branch links.
        Dictionary<Guid, Guid> kategoriHarita = await KategorileriKopyalaAsync(subeId);
        Dictionary<Guid, Guid> urunHarita = await UrunleriKopyalaAsync(subeId, kategoriHarita);
        await SecenekleriKopyalaAsync(urunHarita);
        await KomboBilesenleriniKopyalaAsync(urunHarita);
        await ReceteleriKopyalaAsync(subeId, urunHarita);
        await SubeBaglantilariniTasiAsync(subeId, urunHarita);
        // Set only after the copies are queued, so the flag and the copied menu go out in the same
        // SaveChangesAsync.
        sube.OzelUrunMenusu = true;
        await context.SaveChangesAsync();
        await islem.CommitAsync();
        return status;
    }

    /// <summary>
    /// Does nothing on a branch installation. Otherwise it runs the takeover for each non-deleted,
    /// non-centre branch that still has no menu of its own. Each branch gets its own transaction,
    /// so branches finished before one that throws stay committed.
    /// </summary>
    public async Task OzelMenusuOlmayanSubeleriDevralAsync()
    {
        if (await kurulumTuru.SubeKurulumuMuAsync())
        {
            return;
        }
        List<Guid> subeIdler = await context.Subeler.IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted && !w.MerkezMi && !w.OzelUrunMenusu).Select(s => s.Id).ToListAsync();
        foreach (Guid subeId in subeIdler)
        {
            // The returned result is not inspected, so a NotFound or BadRequest for one branch
            // does not stop the loop.
            await MerkeziMenuyuDevralAsync(subeId);
        }
    }

    public async Task<MellanexResultDto<SubeBaglantiRes>> BaglantiGetirAsync()
    {
        MellanexResultDto<SubeBaglantiRes> status = new MellanexResultDto<SubeBaglantiRes>();
        // A missing or blank setting comes back as null from AyarOkuAsync, so Enum.TryParse fails
        // and Tur stays null. Callers can therefore tell "never configured" apart from a real
        // type.
        SubeBaglantiTuru? tur = Enum.TryParse(await AyarOkuAsync("devralma.baglanti-turu"),
            out SubeBaglantiTuru turDeger)
            ? turDeger
            : null;
        // Adres is what the user typed, while HedefAdres is the resolved address actually used for
        // calls. The bridge option is offered only when the license supplies a non-blank business
        // number.
        status.Result = new SubeBaglantiRes
        {
            Tur = tur,
            Adres = await AyarOkuAsync("devralma.girilen-adres"),
            HedefAdres = await AyarOkuAsync(MerkezAdresiAnahtari),
            KopruKullanilabilirMi = !string.IsNullOrWhiteSpace(slugKaynagi.IsletmeNo)
        };
        return status;
    }

    /// <summary>
    /// Saves a connection only after proving it. The request is resolved to a target address and
    /// the centre's template list is fetched from it. Only then are the type, the typed address and
    /// the target written, and the same view as BaglantiGetirAsync is returned.
    /// </summary>
    public async Task<MellanexResultDto<SubeBaglantiRes>> BaglantiKaydetAsync(SubeBaglantiReq req)
    {
        MellanexResultDto<SubeBaglantiRes> status = new MellanexResultDto<SubeBaglantiRes>();
        (string? hedef, string? hata) = HedefAdresiCoz(req);
        if (hedef == null)
        {
            // HedefAdresiCoz sets hata whenever it returns a null target, so the message here is
            // never null.
            return status.Set(HttpStatusCode.BadRequest, hata!);
        }
        // Adres kaydedilmeden önce merkezin bu adresten yanıt verdiği doğrulanır.
        if (await SablonlariOkuAsync(hedef) == null)
        {
            return status.Set(HttpStatusCode.BadGateway,
                "Merkeze ulaşılamadı. Bağlantı bilgisini ve merkezin açık olduğunu kontrol edin.");
        }
        // Each write below saves on its own rather than in one shared transaction.
        await AyarYazAsync("devralma.baglanti-turu", req.Tur.ToString());
        // A null address is stored as an empty string, which later reads back as null.
        await AyarYazAsync("devralma.girilen-adres", req.Adres?.Trim() ?? string.Empty);
        await AyarYazAsync(MerkezAdresiAnahtari, hedef);
        // Re-reads the stored values instead of echoing the request, so the response shows what
        // was actually saved.
        return await BaglantiGetirAsync();
    }

    /// <summary>
    /// Files a takeover request with the centre for the chosen template, under this installation's
    /// branch name. A typed address takes priority over the stored one. On success, both the
    /// address used and the returned request id are stored, so later status polling needs no input.
    /// </summary>
    public async Task<MellanexResultDto<PaylasimIstekRes>> IstekGonderAsync(SubeDevralmaIstekReq req)
    {
        MellanexResultDto<PaylasimIstekRes> status = new MellanexResultDto<PaylasimIstekRes>();
        string? adres = await HedefAdresAsync(req.MerkezAdresi);
        if (adres == null)
        {
            return status.Set(HttpStatusCode.BadRequest,
                "Merkez bağlantısı tanımlı değil; önce Merkez Paylaşımı ekranından bağlantıyı kurun.");
        }

        PaylasimIstekReq istek = new PaylasimIstekReq
        {
            SubeAdi = YerelSubeAdi(),
            SablonId = req.SablonId
        };
        try
        {
            using HttpRequestMessage hmsg = new HttpRequestMessage(HttpMethod.Post,
                adres + "/api/MerkezPaylasim/istek");
            // Serialized with JsonAyar, so names and enum values match the format the responses
            // are read with.
            hmsg.Content = JsonContent.Create(istek, options: JsonAyar);
            using HttpResponseMessage yanit = await IstemciOlustur().SendAsync(hmsg);
            // A non-success reply becomes BadGateway, carrying the "title" from the centre's error
            // body when it has one.
            if (!yanit.IsSuccessStatusCode)
            {
                return status.Set(HttpStatusCode.BadGateway, await HataMetniAsync(yanit));
            }
            PaylasimIstekRes? sonuc = await yanit.Content.ReadFromJsonAsync<PaylasimIstekRes>(JsonAyar);
            if (sonuc == null)
            {
                return status.Set(HttpStatusCode.BadGateway,
                    "Merkeze ulaşılamadı. Bağlantı bilgisini ve merkezin açık olduğunu kontrol edin.");
            }
            // The address is written only after a successful reply, so a typed address that fails
            // is not stored.
            await AyarYazAsync(MerkezAdresiAnahtari, adres);
            await AyarYazAsync(IstekIdAnahtari, sonuc.IstekId.ToString());
            status.Result = sonuc;
            return status;
        }
        catch (Exception)
        {
            // Any failure inside the try is reported as the same unreachable-centre message. That
            // includes timeouts, unreadable JSON and errors while saving the settings.
            return status.Set(HttpStatusCode.BadGateway,
                "Merkeze ulaşılamadı. Bağlantı bilgisini ve merkezin açık olduğunu kontrol edin.");
        }
    }

    /// <summary>
    /// Performs one poll of the pending request and returns BadRequest when no address or request
    /// id is stored. Otherwise it reads the status and downloads the package only when the request
    /// is approved with a token. The import runs after the network part, so its failures are
    /// handled separately in PaketiUygulaAsync.
    /// </summary>
    public async Task<MellanexResultDto<SubeDevralmaDurumRes>> DurumSorgulaVeIceAktarAsync()
    {
        MellanexResultDto<SubeDevralmaDurumRes> status = new MellanexResultDto<SubeDevralmaDurumRes>();
        string? adres = await AyarOkuAsync(MerkezAdresiAnahtari);
        string? istekId = await AyarOkuAsync(IstekIdAnahtari);
        // This also triggers after a request was completed, rejected or failed, because those
        // paths store an empty id.
        if (adres == null || istekId == null)
        {
            return status.Set(HttpStatusCode.BadRequest, "Önce merkeze veri alma isteği gönderin.");
        }
        MenuPaylasimPaketi? paket = null;
        PaylasimDurumRes? durum;
        try
        {
            HttpClient istemci = IstemciOlustur();
            // The status URL is built from the stored values; for example, address A and id X give
            // A/api/MerkezPaylasim/istek/X/durum.
            durum = await istemci.GetFromJsonAsync<PaylasimDurumRes>(
                adres + "/api/MerkezPaylasim/istek/" + istekId + "/durum", JsonAyar);
            if (durum == null)
            {
                return status.Set(HttpStatusCode.BadGateway,
                    "Merkeze ulaşılamadı. Bağlantı bilgisini ve merkezin açık olduğunu kontrol edin.");
            }
            // İçe aktarılmış istekler bir daha aktarılmaz; yeniden veri gerekirse yeni istek gönderilir.
            if (durum.Durum == PaylasimDurumu.Tamamlandi)
            {
                return await IstegiBitirAsync(status, HttpStatusCode.Conflict,
                    "Bu isteğin verileri daha önce alındı. Yeniden veri almak için yeni istek gönderin.");
            }
            // An approved status without a token is treated as still pending: paket stays null and
            // the caller sees "Merkez onayı bekleniyor".
            if (durum.Durum == PaylasimDurumu.Onaylandi && !string.IsNullOrEmpty(durum.Token))
            {
                paket = await istemci.GetFromJsonAsync<MenuPaylasimPaketi>(
                    adres + "/api/MerkezPaylasim/paket/" + durum.Token, JsonAyar);
                if (paket == null)
                {
                    return status.Set(HttpStatusCode.BadGateway,
                        "Merkeze ulaşılamadı. Bağlantı bilgisini ve merkezin açık olduğunu kontrol edin.");
                }
            }
        }
        catch (Exception hata)
        {
            // Unlike the other network failures in this class, this one logs the exception detail
            // before returning the generic message.
            gunluk.LogWarning(hata, "Merkeze ulaşılamadı. Bağlantı bilgisini ve merkezin açık olduğunu kontrol edin.");
            return status.Set(HttpStatusCode.BadGateway,
                "Merkeze ulaşılamadı. Bağlantı bilgisini ve merkezin açık olduğunu kontrol edin.");
        }
        if (paket == null)
        {
            // Reaching here means the status read succeeded, so durum is set. The result carries
            // the centre's state, plus the rejection reason when the request was rejected.
            status.Result = BekleyenDurum(durum!);
            if (durum!.Durum == PaylasimDurumu.Reddedildi)
            {
                // Reddedilmiş isteğin kimliği bırakılır; aynı istek için sürekli red dönmesin.
                await AyarYazAsync(IstekIdAnahtari, string.Empty);
            }
            return status;
        }
        return await PaketiUygulaAsync(status, paket);
    }

    /// <summary>
    /// Runs the import and turns its outcome into the poll result. On success, the request id is
    /// cleared and the counts and imported product names are returned. On failure,
    /// PaketiIceAktarAsync has not committed, and the request is closed with UnprocessableEntity so
    /// that a new request is needed.
    /// </summary>
    async Task<MellanexResultDto<SubeDevralmaDurumRes>> PaketiUygulaAsync(
        MellanexResultDto<SubeDevralmaDurumRes> status, MenuPaylasimPaketi paket)
    {
        try
        {
            (int kategoriSayisi, int urunSayisi, List<string> adlar) = await PaketiIceAktarAsync(paket);
            await AyarYazAsync(IstekIdAnahtari, string.Empty);
            status.Result = new SubeDevralmaDurumRes
            {
                Durum = PaylasimDurumu.Tamamlandi,
                IceAktarildi = true,
                Asama = "Tamamlandı",
                KategoriSayisi = kategoriSayisi,
                UrunSayisi = urunSayisi,
                AktarilanAdlar = adlar
            };
            return status;
        }
        catch (Exception hata)
        {
            // Hata günlüğe yazılır ve bağlamdaki yarım değişiklikler atılır.
            gunluk.LogError(hata, "Merkezden gelen veriler bu şubeye aktarılamadı: {0} Yeniden veri alma isteği gönderebilirsiniz.",
                hata.GetBaseException().Message);
            // Must run before IstegiBitirAsync, whose settings write calls SaveChangesAsync.
            // Without it, that save would also write the half-imported entities still tracked by
            // the context.
            context.ChangeTracker.Clear();
            return await IstegiBitirAsync(status, HttpStatusCode.UnprocessableEntity,
                $"Merkezden gelen veriler bu şubeye aktarılamadı: {hata.GetBaseException().Message} Yeniden veri alma isteği gönderebilirsiniz.");
        }
    }

    /// <summary>
    /// Kayıtlı istek kimliğini temizler ve verilen durumu döner; yeniden veri almak için yeni istek gönderilir.
    /// </summary>
    async Task<MellanexResultDto<SubeDevralmaDurumRes>> IstegiBitirAsync(
        MellanexResultDto<SubeDevralmaDurumRes> status, HttpStatusCode kod, string mesaj)
    {
        await AyarYazAsync(IstekIdAnahtari, string.Empty);
        return status.Set(kod, mesaj);
    }

    /// <summary>
    /// Lists the centre's templates from a typed or stored address. An empty list is a valid
    /// result; only an unreachable centre gives BadGateway.
    /// </summary>
    public async Task<MellanexResultDto<List<SablonOzeti>>> MerkezSablonlariGetirAsync(MerkezSablonIstegi req)
    {
        MellanexResultDto<List<SablonOzeti>> status = new MellanexResultDto<List<SablonOzeti>>();
        string? adres = await HedefAdresAsync(req.MerkezAdresi);
        if (adres == null)
        {
            return status.Set(HttpStatusCode.BadRequest,
                "Merkez bağlantısı tanımlı değil; önce Merkez Paylaşımı ekranından bağlantıyı kurun.");
        }
        List<SablonOzeti>? sablonlar = await SablonlariOkuAsync(adres);
        if (sablonlar == null)
        {
            return status.Set(HttpStatusCode.BadGateway,
                "Merkeze ulaşılamadı. Bağlantı bilgisini ve merkezin açık olduğunu kontrol edin.");
        }
        status.Result = sablonlar;
        return status;
    }

    // Reddedildiyse görünen nedeni taşır; aksi halde merkez onayı beklenir.
    static SubeDevralmaDurumRes BekleyenDurum(PaylasimDurumRes durum)
    {
        bool reddedildi = durum.Durum == PaylasimDurumu.Reddedildi;
        return new SubeDevralmaDurumRes
        {
            Durum = durum.Durum,
            IceAktarildi = false,
            Asama = reddedildi ? "Merkez isteği reddetti" : "Merkez onayı bekleniyor",
            Mesaj = reddedildi ? durum.RedNedeni : null
        };
    }

    /// <summary>
    /// Merkezin şablon listesini okur; merkeze ulaşılamazsa null döner.
    /// </summary>
    async Task<List<SablonOzeti>?> SablonlariOkuAsync(string adres)
    {
        // Any exception becomes null, and a JSON null body becomes an empty list, so null here
        // always means the call failed. BaglantiKaydetAsync and MerkezSablonlariGetirAsync both
        // rely on that distinction.
        try
        {
            HttpClient istemci = IstemciOlustur();
            return await istemci.GetFromJsonAsync<List<SablonOzeti>>(adres + "/api/MerkezPaylasim/sablonlar",
                JsonAyar) ?? new List<SablonOzeti>();
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Girilen adres varsa çözülerek kullanılır; yoksa kayıtlı merkez adresi döner.
    /// </summary>
    async Task<string?> HedefAdresAsync(string? girilen)
    {
        // Blank input falls back to the stored address. Non-blank input that TekKapiAdresi.Coz
        // turns into an empty string returns null instead of the stored address, so a bad typed
        // address is reported rather than replaced.
        if (!string.IsNullOrWhiteSpace(girilen))
        {
            string cozulen = TekKapiAdresi.Coz(girilen);
            return cozulen.Length == 0 ? null : cozulen;
        }
        return await AyarOkuAsync(MerkezAdresiAnahtari);
    }

    /// <summary>
    /// İstenen adresi bağlantı türüne göre çözer: tek kapı ise girilen adres doğrudan kullanılır, köprü ise köprü
    /// sunucusunun adresine işletme numarası eklenir.
    /// </summary>
    (string? hedef, string? hata) HedefAdresiCoz(SubeBaglantiReq req)
    {
        // Only SabitIp uses the typed address; every other type takes the bridge route.
        if (req.Tur == SubeBaglantiTuru.SabitIp)
        {
            string tekKapi = TekKapiAdresi.Coz(req.Adres ?? string.Empty);
            return tekKapi.Length == 0 ? (null, "Merkezin sabit IP adresini girin.") : (tekKapi, null);
        }
        string? isletmeNo = slugKaynagi.IsletmeNo;
        if (string.IsNullOrWhiteSpace(isletmeNo))
        {
            return (null, "Köprü bağlantısı için lisansta işletme kimliği bulunmalıdır.");
        }
        // The configured bridge server address is trimmed and its trailing slashes removed before
        // the business number is appended. For example, a configured "sunucu/" with business
        // number 42 gives "sunucu/i/42".
        string kopruAdresi = (yapilandirma["SubeKoprusu:SunucuAdresi"] ?? "https://branch.example").Trim().TrimEnd('/');
        return (kopruAdresi + $"/i/{isletmeNo}", null);
    }

    /// <summary>
    /// Pulls a readable message from an error response. If the body is a JSON object with a string
    /// "title" property, as in problem-details replies, that text is used. A non-JSON body, a
    /// missing title or any read error gives the generic unreachable-centre message.
    /// </summary>
    static async Task<string> HataMetniAsync(HttpResponseMessage yanit)
    {
        try
        {
            JsonElement kabuk = await yanit.Content.ReadFromJsonAsync<JsonElement>();
            if (kabuk.ValueKind == JsonValueKind.Object && kabuk.TryGetProperty("title", out JsonElement baslik)
                && baslik.ValueKind == JsonValueKind.String)
            {
                return baslik.GetString() ?? "Merkeze ulaşılamadı. Bağlantı bilgisini ve merkezin açık olduğunu kontrol edin.";
            }
        }
        catch (Exception) { return "Merkeze ulaşılamadı. Bağlantı bilgisini ve merkezin açık olduğunu kontrol edin."; }
        return "Merkeze ulaşılamadı. Bağlantı bilgisini ve merkezin açık olduğunu kontrol edin.";
    }

    /// <summary>
    /// Picks the local branch for imported rows: non-centre rows sort first because false orders
    /// before true, then the oldest created wins. With no non-deleted branch FirstAsync throws, and
    /// PaketiUygulaAsync catches that.
    /// </summary>
    async Task<Guid> YerelSubeIdAsync()
    {
        return await context.Subeler.IgnoreQueryFilters().Where(w => !w.RowIsDeleted)
            .OrderBy(o => o.MerkezMi).ThenBy(o => o.RowCreatedDate).Select(s => s.Id).FirstAsync();
    }

    /// <summary>
    /// Merkezden gelen paketi tek işlemde şubenin kendi kayıtları olarak ekler: önce tanımlar, ardından kategoriler,
    /// ürünler, seçenekler, kombolar, reçeteler, salonlar ve masalar.
    /// </summary>
    async Task<(int KategoriSayisi, int UrunSayisi, List<string> Adlar)> PaketiIceAktarAsync(MenuPaylasimPaketi paket)
    {
        // Every step only queues entities, and one SaveChangesAsync writes them all. If any step
        // throws, the transaction is disposed without a commit.
        await using Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction islem =
            await context.Database.BeginTransactionAsync();
        Guid sube = await YerelSubeIdAsync();
        // Definitions are imported first so products can map their KDS station and option template
        // ids through this map. Categories must likewise come before products.
        Dictionary<Guid, Guid> tanimlar = await TanimlariIceAktarAsync(paket, sube);
        Dictionary<Guid, UrunKategori> kategoriler = await KategorileriIceAktarAsync(paket.Kategoriler, sube);
        (Dictionary<Guid, Guid> urunHarita, List<string> adlar) = await UrunleriIceAktarAsync(
            paket.Urunler, kategoriler, sube, tanimlar);
        // Options, combos and recipes reach products only through urunHarita, so they follow the
        // product import. A product that was skipped takes its children with it.
        SecenekleriIceAktar(paket, urunHarita);
        KombolariIceAktar(paket.KomboBilesenleri, urunHarita);
        await ReceteleriIceAktarAsync(paket, urunHarita);
        // Halls and tables do not depend on the menu maps.
        await MekaniIceAktarAsync(paket);
        await context.SaveChangesAsync();
        await islem.CommitAsync();
        // Birden çok merkez kategorisi aynı şube kategorisine eşlenebilir; bu yüzden tekil kategoriler sayılır.
        return (kategoriler.Values.Distinct().Count(), urunHarita.Count, adlar);
    }

    /// <summary>
    /// The map holds category entities rather than ids because UrunleriIceAktarAsync passes the
    /// category object to PaylasimKodlayici.UrunKoduUret.
    /// </summary>
    async Task<Dictionary<Guid, UrunKategori>> KategorileriIceAktarAsync(List<UrunKategori> kaynaklar, Guid sube)
    {
        // Genel ve bu şubeye ait silinmemiş kategoriler adla eşlenir; eşleşmeyenler şubeye yeni kayıt olarak eklenir.
        List<UrunKategori> hedefler = await context.Set<UrunKategori>().IgnoreQueryFilters()
            .Where(w => (w.SubeId == null || w.SubeId == sube) && !w.RowIsDeleted).ToListAsync();
        Dictionary<Guid, UrunKategori> harita = new();
        foreach (UrunKategori kaynak in kaynaklar)
        {
            // Names compare case-insensitively, so "Pizza" and "PIZZA" match.
            UrunKategori? mevcut = hedefler.FirstOrDefault(w => string.Equals(w.Ad, kaynak.Ad, StringComparison.OrdinalIgnoreCase));
            if (mevcut != null)
            {
                harita[kaynak.Id] = mevcut;
                continue;
            }
            Guid merkezId = kaynak.Id;
            // The package entity itself is reused: its id is replaced and it becomes the new row,
            // so merkezId has to be captured first to serve as the map key.
            YeniKayitYap(kaynak);
            kaynak.SubeId = sube;
            PaylasimKodlayici.SablonuHazirla(kaynak);
            context.Set<UrunKategori>().Add(kaynak);
            // Adding the new category to hedefler means a later package category with the same
            // name maps to this one instead of creating a second.
            hedefler.Add(kaynak);
            harita[merkezId] = kaynak;
        }
        return harita;
    }

    /// <summary>
    /// All definition kinds share one map keyed by centre id. Products later look up KdsIstasyonId
    /// and SecenekSablonId in it.
    /// </summary>
    async Task<Dictionary<Guid, Guid>> TanimlariIceAktarAsync(MenuPaylasimPaketi paket, Guid sube)
    {
        Dictionary<Guid, Guid> harita = new();
        // A new KDS station is added with its printer link cleared.
        await DuzIceAktarAsync(paket.KdsIstasyonlari, s => s.Ad, sube, harita, k => k.YaziciId = null);
        await DuzIceAktarAsync(paket.OlcuBirimleri, s => s.Ad, sube, harita);
        await DuzIceAktarAsync(paket.Tedarikciler, s => s.Ad, sube, harita, k =>
        {
            // Merkezin cari bağlantısı ve açılış bakiyesi şubeye taşınmaz.
            k.CariId = null;
            k.AcilisBakiyesi = 0;
        });
        await DuzIceAktarAsync(paket.OdemeTipleri, s => s.Ad, sube, harita, o =>
        {
            // Entegrasyon ayarları (terminal/cihaz kimlikleri) firmaya özeldir.
            o.EntegrasyonluMu = false;
            o.Saglayici = OdemeSaglayicisi.Yok;
        });
        await DuzIceAktarAsync(paket.GiderTurleri, s => s.Ad, sube, harita);
        await DuzIceAktarAsync(paket.CariGruplari, s => s.Ad, sube, harita);
        await DuzIceAktarAsync(paket.SecenekSablonlari, s => s.Ad, sube, harita);
        return harita;
    }

    /// <summary>
    /// Üst düzey tablo kopyalama: hedefte (şubeli varlıklarda yalnız bu şubede) aynı isimli silinmemiş kayıt varsa
    /// onunla eşlenir, yoksa yeni kimlikle eklenir. Aynı aktarımda eklenen isimler de eşlemeye katılır.
    /// </summary>
    async Task DuzIceAktarAsync<T>(List<T> kaynaklar, Func<T, string> ad, Guid sube, Dictionary<Guid, Guid> harita,
        Action<T>? hazirla = null) where T : MellanexBaseEntity
    {
        // An empty list returns before any query, so its table is not read at all.
        if (kaynaklar.Count == 0)
        {
            return;
        }
        // All non-deleted rows are loaded first. Branch-owned types are then narrowed to this
        // branch, while types without a branch stay global.
        List<T> hedefler = await context.Set<T>().IgnoreQueryFilters().Where(w => !w.RowIsDeleted).ToListAsync();
        // Names are grouped case-insensitively and the first row of each name wins, so duplicate
        // names already in the table map to a single id.
        Dictionary<string, Guid> ayrilmis = hedefler.Where(w => w is not ISubeliVarlik varlik || varlik.SubeId == sube)
            .GroupBy(ad, StringComparer.OrdinalIgnoreCase).ToDictionary(k => k.Key, v => v.First().Id,
                StringComparer.OrdinalIgnoreCase);
        foreach (T kaynak in kaynaklar)
        {
            // A name match maps to the existing row and adds nothing, so a repeat import does not
            // duplicate definitions.
            if (ayrilmis.TryGetValue(ad(kaynak), out Guid mevcutId))
            {
                harita[kaynak.Id] = mevcutId;
                continue;
            }
            Guid merkezId = kaynak.Id;
            YeniKayitYap(kaynak);
            if (kaynak is ISubeliVarlik varlik)
            {
                varlik.SubeId = sube;
            }
            // hazirla runs after the id reset and branch assignment, so it only adjusts the fields
            // specific to each kind.
            hazirla?.Invoke(kaynak);
            context.Set<T>().Add(kaynak);
            // Registering the new name makes a later item in the package with the same name map
            // here instead of being added again.
            ayrilmis[ad(kaynak)] = kaynak.Id;
            harita[merkezId] = kaynak.Id;
        }
    }

    /// <summary>Kaynak kimliği haritada varsa karşılığını, yoksa null döner.</summary>
    static Guid? Esle(Guid? kaynak, Dictionary<Guid, Guid> harita)
    {
        // A centre id present in the map gives the branch id. A null id, or one missing from the
        // map, gives null and leaves the product without that link.
        return kaynak.HasValue && harita.TryGetValue(kaynak.Value, out Guid hedef) ? hedef : null;
    }

    /// <summary>
    /// Ürünler eşlenen kategoriye yeni kimlik ve yeni ürün koduyla eklenir; eşlenemeyen kategorideki ürünler atlanır,
    /// şubede çakışan barkod ve tartı PLU'su temizlenir. Eklenen ürünlerin adları döner.
    /// </summary>
    async Task<(Dictionary<Guid, Guid> UrunHarita, List<string> Adlar)> UrunleriIceAktarAsync(
        List<Urun> kaynaklar, Dictionary<Guid, UrunKategori> kategoriler, Guid sube, Dictionary<Guid, Guid> tanimlar)
    {
        // Only the fields needed for the duplicate checks are read, covering general products and
        // this branch's products.
        var mevcutlar = await context.Set<Urun>()
            .IgnoreQueryFilters().Where(w => (w.SubeId == null || w.SubeId == sube) && !w.RowIsDeleted)
            .Select(s => new { s.KategoriId, s.Ad, s.UrunKodu, s.Barkod, s.TartiPlu })
            .ToListAsync();
        // Product codes compare case-insensitively, while barcodes and PLUs below use the default
        // case-sensitive comparer.
        HashSet<string> mevcutKodlar = new(mevcutlar.Select(s => s.UrunKodu), StringComparer.OrdinalIgnoreCase);
        HashSet<string> kullanilanBarkodlar = new(mevcutlar.Where(w => w.Barkod != null).Select(s => s.Barkod!));
        HashSet<string> kullanilanPluler = new(mevcutlar.Where(w => w.TartiPlu != null).Select(s => s.TartiPlu!));
        Dictionary<Guid, Guid> harita = new();
        List<string> adlar = new();
        foreach (Urun kaynak in kaynaklar)
        {
            // Products whose category is not in the map never enter urunHarita, so their options,
            // combos and recipes are dropped too.
            if (!kategoriler.TryGetValue(kaynak.KategoriId, out UrunKategori? kategori))
            {
                continue;
            }
            // Aynı isimli ürün yalnızca AYNI kategorideyse atlanır (idempotent devralma: tekrarda çoğaltmaz). Farklı
            // kategorideki aynı isim çatışmaz.
            if (mevcutlar.Any(w => w.KategoriId == kategori.Id
                && string.Equals(w.Ad, kaynak.Ad, StringComparison.OrdinalIgnoreCase)))
            {
                continue;
            }
            Guid merkezId = kaynak.Id;
            YeniKayitYap(kaynak);
            kaynak.SubeId = sube;
            kaynak.KategoriId = kategori.Id;
            kaynak.KdsIstasyonId = Esle(kaynak.KdsIstasyonId, tanimlar);
            kaynak.SecenekSablonId = Esle(kaynak.SecenekSablonId, tanimlar);
            // The code is built from the target category and the codes known so far, not copied
            // from the centre.
            kaynak.UrunKodu = PaylasimKodlayici.UrunKoduUret(kategori, mevcutKodlar);
            // HashSet.Add both checks and reserves a value. If the barcode is already used in the
            // branch or by an earlier imported product, Add returns false and the barcode is
            // cleared; otherwise it is claimed for later products. PLUs work the same way.
            if (kaynak.Barkod != null && !kullanilanBarkodlar.Add(kaynak.Barkod))
            {
                kaynak.Barkod = null;
            }
            if (kaynak.TartiPlu != null && !kullanilanPluler.Add(kaynak.TartiPlu))
            {
                kaynak.TartiPlu = null;
            }
            context.Set<Urun>().Add(kaynak);
            harita[merkezId] = kaynak.Id;
            // Only added products are named; skipped ones do not appear in the list.
            adlar.Add(kaynak.Ad);
        }
        return (harita, adlar);
    }

    /// <summary>
    /// Seçenek grupları ve seçenekler yeni kimliklerle, eşlenen ürünlere ve gruplara bağlanarak eklenir.
    /// </summary>
    void SecenekleriIceAktar(MenuPaylasimPaketi paket, Dictionary<Guid, Guid> urunHarita)
    {
        // Groups are handled first so that options can find their new group id. This map exists
        // only for this import.
        Dictionary<Guid, Guid> grupHarita = new();
        foreach (UrunSecenekGrubu kaynak in paket.SecenekGruplari)
        {
            // Groups of products that were not imported are skipped, and their options then drop
            // out below because the group is missing from grupHarita.
            if (!urunHarita.TryGetValue(kaynak.UrunId, out Guid hedefUrun))
            {
                continue;
            }
            Guid merkezId = kaynak.Id;
            YeniKayitYap(kaynak);
            kaynak.UrunId = hedefUrun;
            context.Set<UrunSecenekGrubu>().Add(kaynak);
            grupHarita[merkezId] = kaynak.Id;
        }
        foreach (UrunSecenek kaynak in paket.Secenekler)
        {
            if (!grupHarita.TryGetValue(kaynak.GrupId, out Guid hedefGrup))
            {
                continue;
            }
            YeniKayitYap(kaynak);
            kaynak.GrupId = hedefGrup;
            context.Set<UrunSecenek>().Add(kaynak);
        }
    }

    /// <summary>
    /// A combo part is added only when both the combo and the component product were imported, with
    /// both ids switched to the branch rows.
    /// </summary>
    void KombolariIceAktar(List<KomboBilesen> kaynaklar, Dictionary<Guid, Guid> urunHarita)
    {
        foreach (KomboBilesen kaynak in kaynaklar)
        {
            if (!urunHarita.TryGetValue(kaynak.KomboUrunId, out Guid hedefKombo)
                || !urunHarita.TryGetValue(kaynak.BilesenUrunId, out Guid hedefBilesen))
            {
                continue;
            }
            YeniKayitYap(kaynak);
            kaynak.KomboUrunId = hedefKombo;
            kaynak.BilesenUrunId = hedefBilesen;
            context.Set<KomboBilesen>().Add(kaynak);
        }
    }

    /// <summary>
    /// Stok kalemleri adlarıyla şubedeki kalemlerle eşlenir; eşleşmeyenler şubenin ilk deposunda sıfır miktarla
    /// açılır. Reçeteler eşlenen ürün ve kalemlere bağlanarak eklenir.
    /// </summary>
    async Task ReceteleriIceAktarAsync(MenuPaylasimPaketi paket, Dictionary<Guid, Guid> urunHarita)
    {
        // Returns before stock items are handled, so a package without recipes imports no stock
        // items.
        if (paket.Receteler.Count == 0)
        {
            return;
        }
        Guid sube = await YerelSubeIdAsync();
        // Yeni stok kalemleri şubenin ilk açılan deposuna bağlanır.
        Guid depo = await context.Depolar.IgnoreQueryFilters().Where(w => w.SubeId == sube && !w.RowIsDeleted)
            .OrderBy(o => o.RowCreatedDate).Select(s => s.Id).FirstOrDefaultAsync();
        // Lookup is by exact name using the default comparer, unlike the case-insensitive matching
        // used elsewhere in the import.
        Dictionary<string, Guid> mevcutlar =
            await context.Set<StokKalem>().IgnoreQueryFilters()
                .Where(w => w.SubeId == sube && !w.RowIsDeleted)
                .ToDictionaryAsync(k => k.Ad, v => v.Id);
        Dictionary<Guid, Guid> kalemHarita = new();
        foreach (StokKalem kaynak in paket.StokKalemleri)
        {
            // An existing branch item with the same name is reused. Otherwise, the package item
            // becomes a new branch row with no supplier, zero stock and version zero.
            if (mevcutlar.TryGetValue(kaynak.Ad, out Guid mevcutId))
            {
                kalemHarita[kaynak.Id] = mevcutId;
                continue;
            }
            Guid merkezId = kaynak.Id;
            YeniKayitYap(kaynak);
            kaynak.SubeId = sube;
            kaynak.DepoId = depo;
            kaynak.TedarikciId = null;
            kaynak.MevcutMiktar = 0;
            kaynak.Versiyon = 0;
            context.Set<StokKalem>().Add(kaynak);
            kalemHarita[merkezId] = kaynak.Id;
        }
        foreach (UrunRecete kaynak in paket.Receteler)
        {
            // A recipe needs both its product and its stock item mapped; if either is missing, the
            // recipe is skipped.
            if (!urunHarita.TryGetValue(kaynak.UrunId, out Guid hedefUrun)
                || !kalemHarita.TryGetValue(kaynak.StokKalemId, out Guid hedefKalem))
            {
                continue;
            }
            YeniKayitYap(kaynak);
            kaynak.UrunId = hedefUrun;
            kaynak.StokKalemId = hedefKalem;
            context.Set<UrunRecete>().Add(kaynak);
        }
    }

    /// <summary>
    /// Şubede aynı adlı salon yoksa salon yeni kodla eklenir; masalar eklenen salonlara bağlanır, masa numarası salon
    /// koduyla kurulur ve rezervasyon bilgileri temizlenir.
    /// </summary>
    async Task MekaniIceAktarAsync(MenuPaylasimPaketi paket)
    {
        // Returns early when there are no halls, since tables can attach only to halls added here.
        if (paket.Salonlar.Count == 0)
        {
            return;
        }
        Guid sube = await YerelSubeIdAsync();
        // Existing hall names are collected case-insensitively, and the loop adds each imported
        // name to the same set.
        HashSet<string> adlar = new(await context.Salonlar.IgnoreQueryFilters()
            .Where(w => w.SubeId == sube && !w.RowIsDeleted).Select(s => s.Ad).ToListAsync(), StringComparer.OrdinalIgnoreCase);
        HashSet<string> kodlar = new(await context.Salonlar.IgnoreQueryFilters()
            .Where(w => w.SubeId == sube && !w.RowIsDeleted).Select(s => s.Kod).ToListAsync(), StringComparer.OrdinalIgnoreCase);
        Dictionary<Guid, Salon> salonHarita = new();
        foreach (Salon kaynak in paket.Salonlar)
        {
            // Add returns false for a name already in the branch or earlier in the package. Such a
            // hall is skipped, along with its tables.
            if (!adlar.Add(kaynak.Ad))
            {
                continue;
            }
            Guid merkezId = kaynak.Id;
            YeniKayitYap(kaynak);
            kaynak.SubeId = sube;
            kaynak.Kod = PaylasimKodlayici.SalonKoduUret(kaynak.Ad, kodlar);
            context.Salonlar.Add(kaynak);
            salonHarita[merkezId] = kaynak;
        }
        foreach (Masa kaynak in paket.Masalar)
        {
            if (!salonHarita.TryGetValue(kaynak.SalonId, out Salon? salon))
            {
                continue;
            }
            YeniKayitYap(kaynak);
            kaynak.SubeId = sube;
            kaynak.SalonId = salon.Id;
            // The table number is the new hall code followed by Numara; for example, hall code "B"
            // and Numara 5 give "B5".
            kaynak.MasaNo = salon.Kod + kaynak.Numara;
            // Reservation state from the centre is not carried over.
            kaynak.RezerveMi = false;
            kaynak.RezerveNotu = null;
            kaynak.RezerveSaati = null;
            context.Masalar.Add(kaynak);
        }
    }

    /// <summary>
    /// Merkezin genel kategorilerini şubeye kopyalar; eski-yeni kimlik haritasını döner.
    /// </summary>
    async Task<Dictionary<Guid, Guid>> KategorileriKopyalaAsync(Guid subeId)
    {
        Dictionary<Guid, Guid> harita = new();
        // Source rows are read with AsNoTracking and cloned, so the general rows stay unchanged
        // and the copies are added as new entities.
        List<UrunKategori> kaynaklar = await context.Set<UrunKategori>().IgnoreQueryFilters().AsNoTracking()
            .Where(w => w.SubeId == null && !w.RowIsDeleted).ToListAsync();
        foreach (UrunKategori kaynak in kaynaklar)
        {
            UrunKategori kopya = Klonla(kaynak);
            kopya.SubeId = subeId;
            context.Set<UrunKategori>().Add(kopya);
            harita[kaynak.Id] = kopya.Id;
        }
        return harita;
    }

    /// <summary>
    /// Merkezin genel ürünlerini kopyalanan kategorilere bağlayarak şubeye kopyalar; eski-yeni kimlik haritasını döner.
    /// </summary>
    async Task<Dictionary<Guid, Guid>> UrunleriKopyalaAsync(Guid subeId, Dictionary<Guid, Guid> kategoriHarita)
    {
        Dictionary<Guid, Guid> harita = new();
        List<Urun> kaynaklar = await context.Set<Urun>().IgnoreQueryFilters().AsNoTracking()
            .Where(w => w.SubeId == null && !w.RowIsDeleted).ToListAsync();
        foreach (Urun kaynak in kaynaklar)
        {
            if (!kategoriHarita.TryGetValue(kaynak.KategoriId, out Guid hedefKategori))
            {
                continue;
            }
            Urun kopya = Klonla(kaynak);
            kopya.SubeId = subeId;
            kopya.KategoriId = hedefKategori;
            // The copy gets its own list: a null or empty source gives an empty list, and
            // otherwise a new list holds the same allergens.
            kopya.Alerjenler = kaynak.Alerjenler is { Count: > 0 } ? kaynak.Alerjenler.ToList() : new List<Alerjen>();
            context.Set<Urun>().Add(kopya);
            harita[kaynak.Id] = kopya.Id;
        }
        return harita;
    }

    /// <summary>
    /// Kopyalanan ürünlerin seçenek gruplarını ve seçeneklerini kopyalar.
    /// </summary>
    async Task SecenekleriKopyalaAsync(Dictionary<Guid, Guid> urunHarita)
    {
        // Only groups of copied products are read, and because the query is filtered by
        // urunHarita's keys, indexing it below always finds a match.
        List<Guid> urunIdler = urunHarita.Keys.ToList();
        List<UrunSecenekGrubu> gruplar = await context.Set<UrunSecenekGrubu>().IgnoreQueryFilters().AsNoTracking()
            .Where(w => urunIdler.Contains(w.UrunId) && !w.RowIsDeleted).ToListAsync();
        Dictionary<Guid, Guid> grupHarita = new();
        foreach (UrunSecenekGrubu kaynak in gruplar)
        {
            UrunSecenekGrubu kopya = Klonla(kaynak);
            kopya.UrunId = urunHarita[kaynak.UrunId];
            context.Set<UrunSecenekGrubu>().Add(kopya);
            grupHarita[kaynak.Id] = kopya.Id;
        }
        List<Guid> grupIdler = grupHarita.Keys.ToList();
        List<UrunSecenek> secenekler = await context.Set<UrunSecenek>().IgnoreQueryFilters().AsNoTracking()
            .Where(w => grupIdler.Contains(w.GrupId) && !w.RowIsDeleted).ToListAsync();
        foreach (UrunSecenek kaynak in secenekler)
        {
            UrunSecenek kopya = Klonla(kaynak);
            kopya.GrupId = grupHarita[kaynak.GrupId];
            context.Set<UrunSecenek>().Add(kopya);
        }
    }

    /// <summary>
    /// Şubenin QR menü ürünlerini ve şube fiyatlarını kopya ürünlere taşır; şube fiyatı kopya ürünün fiyatı olur.
    /// </summary>
    async Task SubeBaglantilariniTasiAsync(Guid subeId, Dictionary<Guid, Guid> urunHarita)
    {
        // This branch's QR entries that point at original products are moved to the copies. They
        // are tracked, so the caller's SaveChangesAsync saves the change.
        List<Guid> urunIdler = urunHarita.Keys.ToList();
        List<QrMenuUrunu> qrUrunleri = await context.QrMenuUrunleri.IgnoreQueryFilters()
            .Where(w => w.SubeId == subeId && urunIdler.Contains(w.UrunId)).ToListAsync();
        foreach (QrMenuUrunu qrUrun in qrUrunleri)
        {
            qrUrun.UrunId = urunHarita[qrUrun.UrunId];
        }
        List<SubeUrunFiyat> fiyatlar = await context.Set<SubeUrunFiyat>().IgnoreQueryFilters()
            .Where(w => w.SubeId == subeId && w.RowIsActive && !w.RowIsDeleted && urunIdler.Contains(w.UrunId))
            .ToListAsync();
        foreach (SubeUrunFiyat fiyat in fiyatlar)
        {
            // The copy is not saved yet, so it is found among the tracker's entries rather than by
            // a query. The lookup uses fiyat.UrunId before it is reassigned below; afterwards the
            // id would be the copy's, which is not a key in urunHarita.
            Urun? kopyaUrun = context.ChangeTracker.Entries<Urun>().Select(e => e.Entity)
                .FirstOrDefault(u => u.Id == urunHarita[fiyat.UrunId]);
            if (kopyaUrun != null)
            {
                // For example, a branch price of 45 for product P sets the copy of P to 45, and
                // the price row then moves to that copy.
                kopyaUrun.Fiyat = fiyat.Fiyat;
            }
            fiyat.UrunId = urunHarita[fiyat.UrunId];
        }
    }

    /// <summary>
    /// Kopyalanan ürünler arasındaki kombo bileşenlerini kopyalar.
    /// </summary>
    async Task KomboBilesenleriniKopyalaAsync(Dictionary<Guid, Guid> urunHarita)
    {
        // Only combo parts whose combo and component were both copied are copied.
        List<Guid> urunIdler = urunHarita.Keys.ToList();
        List<KomboBilesen> kaynaklar = await context.Set<KomboBilesen>().IgnoreQueryFilters().AsNoTracking()
            .Where(w => urunIdler.Contains(w.KomboUrunId) && urunIdler.Contains(w.BilesenUrunId)
                && !w.RowIsDeleted).ToListAsync();
        foreach (KomboBilesen kaynak in kaynaklar)
        {
            KomboBilesen kopya = Klonla(kaynak);
            kopya.KomboUrunId = urunHarita[kaynak.KomboUrunId];
            kopya.BilesenUrunId = urunHarita[kaynak.BilesenUrunId];
            context.Set<KomboBilesen>().Add(kopya);
        }
    }

    /// <summary>
    /// Copies the recipes of copied products, pointing each at a stock item belonging to this
    /// branch.
    /// </summary>
    async Task ReceteleriKopyalaAsync(Guid subeId, Dictionary<Guid, Guid> urunHarita)
    {
        List<Guid> urunIdler = urunHarita.Keys.ToList();
        List<UrunRecete> kaynaklar = await context.Set<UrunRecete>().IgnoreQueryFilters().AsNoTracking()
            .Where(w => urunIdler.Contains(w.UrunId) && !w.RowIsDeleted).ToListAsync();
        if (kaynaklar.Count == 0)
        {
            return;
        }
        // Each source item is resolved once and then reused. SubeStokKalemiCozAsync queries the
        // database, which does not see an unsaved copy, so without this cache two recipes on one
        // item would create two branch copies.
        Dictionary<Guid, Guid> kalemHarita = new();
        foreach (UrunRecete kaynak in kaynaklar)
        {
            if (!kalemHarita.TryGetValue(kaynak.StokKalemId, out Guid hedefKalem))
            {
                hedefKalem = await SubeStokKalemiCozAsync(subeId, kaynak.StokKalemId);
                kalemHarita[kaynak.StokKalemId] = hedefKalem;
            }
            UrunRecete kopya = Klonla(kaynak);
            kopya.UrunId = urunHarita[kaynak.UrunId];
            kopya.StokKalemId = hedefKalem;
            context.Set<UrunRecete>().Add(kopya);
        }
    }

    /// <summary>
    /// Şubede aynı adlı silinmemiş stok kalemi varsa o kullanılır; yoksa kaynak kalem şubeye sıfır miktarla kopyalanır.
    /// </summary>
    async Task<Guid> SubeStokKalemiCozAsync(Guid subeId, Guid kaynakKalemId)
    {
        // FirstAsync throws if the source item no longer exists, and that throw ends the whole
        // takeover transaction.
        StokKalem kaynak = await context.Set<StokKalem>().IgnoreQueryFilters().AsNoTracking()
            .FirstAsync(w => w.Id == kaynakKalemId);
        // Matches by exact name within the branch, ignoring deleted rows.
        Guid? subeyeAit = await context.Set<StokKalem>().IgnoreQueryFilters()
            .Where(w => w.SubeId == subeId && w.Ad == kaynak.Ad && !w.RowIsDeleted).Select(s => (Guid?)s.Id).FirstOrDefaultAsync();
        if (subeyeAit != null)
        {
            return subeyeAit.Value;
        }
        // The copy keeps the source's other values but starts with zero stock and version zero.
        StokKalem kopya = Klonla(kaynak);
        kopya.SubeId = subeId;
        kopya.DepoId = Guid.Empty;
        kopya.MevcutMiktar = 0;
        kopya.Versiyon = 0;
        context.Set<StokKalem>().Add(kopya);
        return kopya.Id;
    }

    /// <summary>
    /// Kaynağın değerlerini yeni bir nesneye kopyalar ve ona yeni kimlik verir.
    /// </summary>
    T Klonla<T>(T kaynak) where T : class, new()
    {
        T kopya = new T();
        // SetValues copies the source's property values onto the new object, Id included, so the
        // identity reset that follows must come after it.
        context.Entry(kopya).CurrentValues.SetValues(kaynak!);
        if (kopya is MellanexBaseEntity varlik)
        {
            YeniKayitYap(varlik);
        }
        return kopya;
    }

    /// <summary>
    /// Gives a reused or cloned entity a fresh identity: a new Guid, a creation time in UTC, no
    /// update time, and not deleted. Imported and copied rows go through this before being added.
    /// </summary>
    static void YeniKayitYap(MellanexBaseEntity kayit)
    {
        kayit.Id = Guid.NewGuid();
        kayit.RowCreatedDate = DateTime.UtcNow;
        kayit.RowUpdatedDate = null;
        kayit.RowIsDeleted = false;
    }

    /// <summary>
    /// Creates a fresh client from the factory on each call. When the license key source returns a
    /// non-blank key, the trimmed key is sent in the X-Sube-Lisansi header.
    /// </summary>
    HttpClient IstemciOlustur()
    {
        HttpClient istemci = httpFabrikasi.CreateClient();
        istemci.Timeout = TimeSpan.FromSeconds(60);
        string anahtar = anahtarKaynagi.Oku();
        if (!string.IsNullOrWhiteSpace(anahtar))
        {
            istemci.DefaultRequestHeaders.TryAddWithoutValidation("X-Sube-Lisansi", anahtar.Trim());
        }
        return istemci;
    }

    /// <summary>Şube adı yerel sistem kaydından okunur; yoksa genel bir ad gönderilir.</summary>
    string YerelSubeAdi()
    {
        // Runs as a synchronous query. The order is descending and true sorts after false, so the
        // centre row comes first here.
        string? ad = context.Subeler.IgnoreQueryFilters().Where(w => !w.RowIsDeleted).OrderByDescending(o => o.MerkezMi)
            .Select(s => s.Ad).FirstOrDefault();
        return string.IsNullOrWhiteSpace(ad) ? "Şube" : ad!;
    }

    /// <summary>
    /// A missing row and a blank value both read as null, which is how cleared settings count as
    /// unset.
    /// </summary>
    async Task<string?> AyarOkuAsync(string anahtar)
    {
        SistemAyar? ayar = await context.Set<SistemAyar>().FirstOrDefaultAsync(w => w.Anahtar == anahtar && !w.RowIsDeleted);
        return string.IsNullOrWhiteSpace(ayar?.Deger) ? null : ayar!.Deger;
    }

    /// <summary>
    /// Inserts or updates the row, then saves. SaveChangesAsync covers the whole context, so any
    /// other pending tracked change is saved along with it.
    /// </summary>
    async Task AyarYazAsync(string anahtar, string deger)
    {
        SistemAyar? ayar = await context.Set<SistemAyar>().FirstOrDefaultAsync(w => w.Anahtar == anahtar && !w.RowIsDeleted);
        if (ayar == null)
        {
            context.Set<SistemAyar>().Add(new SistemAyar { Anahtar = anahtar, Deger = deger });
        }
        else
        {
            ayar.Deger = deger;
        }
        await context.SaveChangesAsync();
    }
}
