using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.API.Controllers;

// Cihazlarda çalışan Arama Servisinden gelen çağrı kayıtlarını karşılar.
// Kimlik doğrulama arama cihaz ayarına göre yerel istek veya ortak anahtar ile yapılır.
// Bu nedenle Mellanex yetkilendirmesi uygulanmamıştır.
[Route("api/[controller]")]
[ApiController]
[AllowAnonymous]
public class AramaController : ControllerBase
{
  private readonly IAramaServisi aramaServisi;
  private readonly IAramaAyarServisi aramaAyarServisi;

  public AramaController(IAramaServisi aramaServisi, IAramaAyarServisi aramaAyarServisi)
  {
    this.aramaServisi = aramaServisi;
    this.aramaAyarServisi = aramaAyarServisi;
  }


  // Arama Servisi çağrı alındığında bu adrese POST yapar.
  [HttpPost("gelen")]
  [AllowAnonymous]
  public async Task<ActionResult> Gelen([FromBody] AramaReq istek)
  {
    // Aktif arama ayarı ve cihaz kimlik doğrulama yöntemine göre istek doğrulanır.
    var ayar = await aramaAyarServisi.AktifAyarAsync();
    // A missing or disabled setting refuses every incoming call notice, whatever its source, so
    // the endpoint does nothing until a manager enables it.
    if(ayar is null || !ayar.Etkin)
    {
      return Unauthorized();
    }
    // In local mode only loopback callers pass and no key is checked; in any other mode the shared
    // key is required.
    if(ayar.BaglantiTipi == AramaBaglantiTipi.UsbModem)
    {
      if(!YerelIstekMi())
      {
        return Unauthorized();
      }
    }
    else if(string.IsNullOrWhiteSpace(ayar.GizliAnahtar) || !AnahtarGecerliMi(ayar.GizliAnahtar))
    {
      return Unauthorized();
    }

    // Authentication is checked before the body, so unauthenticated callers get 401 and never
    // learn whether their payload was valid.
    if(istek is null || string.IsNullOrWhiteSpace(istek.Telefon))
    {
      return BadRequest();
    }

    await aramaServisi.GelenAramaYayinlaAsync(istek.Telefon, istek.Ad);
    return Ok();
  }

  // İsteği gönderen adres bu cihazın kendisi diğer adıyla döngü arayüzü mü kontrol eder.
  private bool YerelIstekMi()
  {
    // This is the direct peer address; behind a proxy on the same host every request would look
    // local.
    var adres = HttpContext.Connection.RemoteIpAddress;
    return adres is not null && IPAddress.IsLoopback(adres);
  }

  // X-Arama-Anahtari üstbilgisi cihaz gizli anahtarıyla zaman sabitli karşılaştırılır.
  private bool AnahtarGecerliMi(string beklenen)
  {
    string gelen = Request.Headers["X-Arama-Anahtari"].ToString();
    if(string.IsNullOrWhiteSpace(gelen))
    {
      return false;
    }
    byte[] gelenBayt = Encoding.UTF8.GetBytes(gelen);
    byte[] beklenenBayt = Encoding.UTF8.GetBytes(beklenen);
    // The length check comes first because FixedTimeEquals compares equal-length spans. It leaks
    // only the key length, not its content.
    return gelenBayt.Length == beklenenBayt.Length &&
      CryptographicOperations.FixedTimeEquals(gelenBayt, beklenenBayt);
  }
}
