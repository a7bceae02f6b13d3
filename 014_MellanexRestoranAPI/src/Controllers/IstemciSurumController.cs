using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Infrastructure.Guncelleme;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// İstemci (masaüstü/mobil) sürüm karşılaştırmasının sunucu tarafı.
/// İstemciler açılışta kendi sürümlerini bu uca sorar ve döndürülen sunucu sürümü ile asgari sürümlerle karşılaştırır.
/// "Güncelleme var" ise kurulum dosyası <see cref="IstemciKurulumu"/> ucundan indirilir.
/// Bu uç ANONİMDİR (<see cref="AllowAnonymousAttribute"/>): istemci işletmeye bağlanmadan da denetleyebilmeli
/// — ve yanıt hassas değil (bir kurulum dosyası ve sabit/yapılandırılmış sayılar).
/// </summary>
[ApiController]
[Route("api/Surum")]
[AllowAnonymous]
public class IstemciSurumController(IstemciKurulumKaynagi kurulumKaynagi) : ControllerBase
{
    /// <summary>
    /// Both endpoints call Bul on each request, so a change in the configured installer shows up
    /// without a restart.
    /// </summary>
    private IstemciKurulumKaynagi _kurulumKaynagi = kurulumKaynagi;

    /// <summary>Sunucu sürümü ile asgari istemci sürümleri; bir kurulum dosyası varsa onun bilgileri.</summary>
    [HttpGet("istemci-gereksinimi")]
    public ActionResult<IstemciGereksinimiRes> IstemciGereksinimi()
    {
        var kurulum = _kurulumKaynagi.Bul();
        // The server version and the minimum desktop version are fixed here. Raising the desktop
        // minimum to the server version makes every older desktop client see an update.
        return Ok(new IstemciGereksinimiRes
        {
            SunucuSurumu = "1.20.3",
            MasaustuEnAzSurum = "1.20.3",
            MobilEnAzSurumleri = SurumSabitleri.MobilEnAzSurumleri,
            IstemciKurulumu = kurulum?.Bilgi
        });
    }

    /// <summary>
    /// İstemci kurulum dosyası (ikili) — yapılandırılmış kaynaktan (bkz. IstemciKurulumKaynagi).
    /// </summary>
    [HttpGet("istemci-kurulumu")]
    public ActionResult IstemciKurulumu()
    {
        var kurulum = _kurulumKaynagi.Bul();
        // A missing installer gives 404 with an error body, while the requirement endpoint just
        // reports a null IstemciKurulumu.
        if (kurulum == null) return NotFound(new ErrorResponse("Bu sunucuda istemci kurulum dosyası bulunmuyor."));

        // Range processing lets interrupted installer downloads resume. The file name sent to the
        // client comes from the installer's Bilgi.
        return PhysicalFile(kurulum.Yol, "application/octet-stream", kurulum.Bilgi.DosyaAdi, enableRangeProcessing: true);
    }
}
