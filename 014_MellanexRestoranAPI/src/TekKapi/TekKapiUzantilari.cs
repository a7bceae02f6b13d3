using Microsoft.Extensions.FileProviders;
using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.API.TekKapi;

/// <summary>
/// Tek kapı kurulumu. Taban yol altındaki istekler yol eşlemelerine göre yeniden yazılır, kök
/// istekleri açık uygulamaya yönlendirilir ve arayüz klasöründe bulunan her uygulama paketi
/// statik dosya olarak yayınlanır. Arayüz klasörü yoksa yalnızca yönlendirmeler kurulur.
/// </summary>
public static class TekKapiUzantilari
{
    public static TekKapiSecenekleri TekKapiSecenekleriniOku(this IConfiguration yapilandirma)
    {
        var secenekler = new TekKapiSecenekleri();
        yapilandirma.GetSection("TekKapi").Bind(secenekler);
        return secenekler;
    }

    public static void TekKapiyiKur(this WebApplication uygulama, TekKapiSecenekleri secenekler)
    {
        if (!secenekler.Etkin) return;

        string? kok = ArayuzKokunuCoz(secenekler.ArayuzKlasoru);
        // "/mellanex/" becomes "/mellanex"; "/" becomes empty, and the root redirect handles that
        // case.
        string taban = secenekler.TabanYol.TrimEnd('/');
        // The rewrite is registered first, so the gate and the static files see the rewritten
        // path.
        uygulama.UseMiddleware<TekKapiYolMiddleware>(taban);
        uygulama.KokYonlendirmeleriniKur(taban, AcikUygulamayiSec(kok, secenekler.VarsayilanUygulama));
        // With no front-end folder, only the path rewrite and root redirects are registered.
        if (kok is null) return;

        // The gate is added before the static files, so it also blocks front-end assets for
        // browsers other than the shell.
        if (secenekler.YalnizMasaustu)
            uygulama.UseMiddleware<MasaustuKapisiMiddleware>();

        foreach ((string uygulamaYolu, string klasorAdi) in TekKapiSabitleri.Uygulamalar)
            uygulama.UygulamayiYayinla(kok, taban, uygulamaYolu, klasorAdi);

        uygulama.EskiYollariYonlendir(taban);
    }

    private static void UygulamayiYayinla(this WebApplication uygulama, string kok, string taban,
        string uygulamaYolu, string klasorAdi)
    {
        string? klasor = ArayuzKlasorunuBul(kok, uygulamaYolu, klasorAdi);
        if (klasor is null) return;

        // Paket statik dosya olarak yayınlanır; alt adresler index.html'i döner.
        PhysicalFileProvider temel = new(klasor);
        IFileProvider saglayiciKok = temel;
        string yolTaban = taban + "/" + uygulamaYolu;

        uygulama.UseStaticFiles(new StaticFileOptions
        {
            FileProvider = saglayiciKok,
            RequestPath = yolTaban,
            OnPrepareResponse = baglam => VarlikBasliklariniKur(baglam.Context.Response, baglam.File.Name)
        });

        async Task KabuguVer(HttpContext baglam)
        {
            baglam.Response.ContentType = "text/html";
            baglam.Response.Headers.CacheControl = "no-store, must-revalidate";
            // Every sub-path under the app gets the same index.html, so client-side routes survive
            // a page reload.
            await baglam.Response.SendFileAsync(saglayiciKok.GetFileInfo("index.html"));
        }

        // Both the bare app path and any deeper path fall back to the shell.
        foreach (string yolSablonu in new[] { yolTaban, yolTaban + "/{*kalan}" })
            uygulama.MapFallback(yolSablonu, KabuguVer);
    }

    private static void VarlikBasliklariniKur(HttpResponse yanit, string dosyaAdi)
    {
        // index.html önbelleğe alınmaz; diğer varlıklar bir yıl önbellekte tutulur.
        yanit.Headers.CacheControl = dosyaAdi.Equals("index.html", StringComparison.OrdinalIgnoreCase)
            ? "no-store, must-revalidate"
            : "public, max-age=31536000, immutable";
    }

    private static string? ArayuzKlasorunuBul(string kok, string uygulamaYolu, string klasorAdi)
    {
        // The app path is checked before the folder name, and only a "browser" subfolder counts.
        foreach (string aday in new[] { uygulamaYolu, klasorAdi })
        {
            string tarayici = Path.Combine(kok, aday, "browser");
            if (Directory.Exists(tarayici)) return tarayici;
        }

        return null;
    }

    /// <summary>
    /// Eski /hizli-satis/ adresleri /hizlisatis/ adresine yönlendirilir.
    /// </summary>
    private static void EskiYollariYonlendir(this WebApplication uygulama, string taban)
    {
        uygulama.MapGet(taban + "/hizli-satis/{*kalan}", baglam =>
        {
            // Whatever follows the old prefix is dropped; every old address lands on the app root.
            baglam.Response.Redirect(taban + "/hizlisatis/");
            return Task.CompletedTask;
        });
    }

    /// <summary>
    /// Kök ve taban yol istekleri varsayılan uygulamaya yönlendirilir.
    /// </summary>
    private static void KokYonlendirmeleriniKur(this WebApplication uygulama, string taban, string varsayilan)
    {
        string hedef = taban + "/" + varsayilan + "/";
        // With an empty base, both entries are "/", and Distinct keeps a single mapping.
        foreach (string kok in new[] { "/", taban.Length == 0 ? "/" : taban }.Distinct())
            uygulama.MapGet(kok, baglam =>
            {
                baglam.Response.Redirect(hedef);
                return Task.CompletedTask;
            });
    }

    /// <summary>Varsayılan uygulama paketi yoksa listedeki ilk mevcut paket.</summary>
    private static string AcikUygulamayiSec(string? kok, string varsayilan)
    {
        // With no front-end root, no folder can be checked, so the configured name is used as it
        // stands.
        if (kok is null) return varsayilan;

        (string uygulamaYolu, string? klasorAdi) =
            TekKapiSabitleri.Uygulamalar.FirstOrDefault(u => string.Equals(u.Item1, varsayilan, StringComparison.OrdinalIgnoreCase));
        // A default that is not in the app list leaves the tuple's path null, so the code falls
        // back to the first app that has a bundle.
        if (uygulamaYolu is not null && ArayuzKlasorunuBul(kok, uygulamaYolu, klasorAdi!) is not null)
            return varsayilan;

        foreach ((string uygulamaYolu2, string klasorAdi2) in TekKapiSabitleri.Uygulamalar)
            if (ArayuzKlasorunuBul(kok, uygulamaYolu2, klasorAdi2) is not null)
                return uygulamaYolu2;

        // When no bundle is found at all, the configured default is kept.
        return varsayilan;
    }

    // Göreli klasör, uygulama dizininden başlayarak en çok dört düzey yukarıya kadar aranır;
    // bulunamazsa arayüz kökü yoktur.
    private static string? ArayuzKokunuCoz(string klasor)
    {
        if (Path.IsPathRooted(klasor))
            return Directory.Exists(klasor) ? klasor : null;

        string dizin = AppContext.BaseDirectory;
        // Checks the base directory plus three of its parents, and stops early at the file system
        // root.
        for (int sayac = 0; sayac < TekKapiSabitleri.AramaDerinligi; sayac++)
        {
            string aday = Path.Combine(dizin, klasor);
            if (Directory.Exists(aday))
                return aday;

            dizin = Path.GetDirectoryName(dizin.TrimEnd(Path.DirectorySeparatorChar))!;
            if (string.IsNullOrWhiteSpace(dizin)) break;
        }

        return null;
    }
}

/// <summary>
/// Taban yol altındaki istekleri TekKapiSabitleri.YolEslemeleri'ne göre yeni yollarına yazar.
/// </summary>
public class TekKapiYolMiddleware
{
    private readonly RequestDelegate _sonraki;
    private readonly string _tabanYol;

    public TekKapiYolMiddleware(RequestDelegate sonraki, string tabanYol)
    {
        _sonraki = sonraki;
        _tabanYol = tabanYol;
    }

    public Task InvokeAsync(HttpContext baglam)
    {
        string? yol = baglam.Request.Path.Value;
        if (!string.IsNullOrEmpty(yol) && yol.StartsWith(_tabanYol, StringComparison.OrdinalIgnoreCase))
        {
            // The base is cut first, so "/mellanex/x/y" is matched as "/x/y"; unmatched paths stay
            // unchanged.
            string? hedef = HedefYolBul(yol[_tabanYol.Length..]);
            if (hedef is not null)
                baglam.Request.Path = hedef;
        }

        return _sonraki(baglam);
    }

    private static string? HedefYolBul(string kalan)
    {
        // Entries are checked in list order and the first match wins, so a shorter prefix listed
        // earlier hides a longer one.
        foreach ((string eski, string yeni) in TekKapiSabitleri.YolEslemeleri)
        {
            if (kalan.Equals(eski, StringComparison.OrdinalIgnoreCase))
                return yeni;

            if (kalan.StartsWith(eski + "/", StringComparison.OrdinalIgnoreCase))
                return yeni + kalan[eski.Length..];
        }

        return null;
    }
}
