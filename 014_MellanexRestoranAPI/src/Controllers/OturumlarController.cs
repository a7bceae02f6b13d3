/*
 * Handles the staff session lifecycle over HTTP. It lists remembered users before login, starts a
 * session, closes it and checks who is signed in. Each action hands its work to one of three
 * injected services and turns the result into an HTTP response. Starting a session first stamps
 * the caller's address, taken from the connection or, behind a local proxy, from the forwarded
 * header. Closing and checking both resolve the current staff member through the active-staff
 * service, so they rely on the Mellanex authentication having run for the request.
 */
using System.Net;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Session endpoints. The class is marked with YetkiDenetimiDisi, and anonymous access is opened
/// only on the remembered-users list, so every other endpoint needs the Mellanex scheme.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[YetkiDenetimiDisi]
public class OturumlarController : MellanexController
{
    private readonly IOturumServisi oturumServisi;
    private readonly IAktifPersonelServisi aktifPersonelServisi;
    private readonly IHatirlananKullaniciServisi hatirlananKullaniciServisi;

    public OturumlarController(
        IOturumServisi oturumServisi,
        IAktifPersonelServisi aktifPersonelServisi,
        IHatirlananKullaniciServisi hatirlananKullaniciServisi)
    {
        this.oturumServisi = oturumServisi;
        this.aktifPersonelServisi = aktifPersonelServisi;
        this.hatirlananKullaniciServisi = hatirlananKullaniciServisi;
    }

    /// <summary>Login ekranındaki "Hatırlanan kullanıcılar" listesi.</summary>
    [HttpPost("hatirlanan-kullanicilar")]
    [AllowAnonymous]
    public async Task<ActionResult> HatirlananKullanicilar([FromBody] HatirlananKullaniciReq req)
    {
        // The body goes straight to the service, and whatever it returns is sent with a 200,
        // without the MellanexResult wrapping the other actions use.
        var res = await this.hatirlananKullaniciServisi.AktifleriGetirAsync(req);
        return base.Ok(res);
    }

    [HttpPost("baslat")]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Oturum başlat", Menu = "Oturumlar")]
    public async Task<ActionResult> Baslat([FromBody] OturumBaslatReq req)
    {
        // Overwrites any address the client put in the body, so the service only sees the address
        // derived on the server.
        req.IpAdresi = this.IstemciIpAdresi();
        var res = await this.oturumServisi.BaslatAsync(req);
        return base.MellanexResult<OturumRes>(res);
    }

    /// <summary>İstemcinin IP'si: bağlantı yerel makinedeki vekilden geliyorsa
    /// X-Forwarded-For başlığına vekilin eklediği son adres, yoksa doğrudan
    /// bağlantı IP'si.</summary>
    private string? IstemciIpAdresi()
    {
        var baglanti = base.HttpContext.Connection.RemoteIpAddress;
        if (baglanti is null)
            return null;

        // IPv4-mapped IPv6'yı (::ffff:10.0.0.5) insan-okunur haline çevirir.
        var adres = baglanti.IsIPv4MappedToIPv6 ? baglanti.MapToIPv4() : baglanti;

        if (IPAddress.IsLoopback(adres))
        {
            // A missing header reads as an empty string, which splits into one empty entry. That
            // fails the whitespace check, so the loopback address itself is returned. For a header
            // of "a, b" the last entry "b" is taken.
            var iletilen = base.Request.Headers["X-Forwarded-For"].ToString();
            var sonuncu = iletilen.Split(',')[^1].Trim(); // vekilin gördüğü istemci
            if (!string.IsNullOrWhiteSpace(sonuncu))
                return sonuncu;
        }

        return adres.ToString();
    }

    [HttpPost("kapat")]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Oturum kapat", Menu = "Oturumlar")]
    public async Task<ActionResult> Kapat([FromBody] OturumBaslatReq req)
    {
        // A null id still reaches the service, as Guid.Empty with the device identity, so closing
        // by device is attempted even when no staff member is resolved.
        var id = await this.aktifPersonelServisi.IdGetirAsync();

        if (id is null)
        {
            var res = await this.oturumServisi.KapatAsync(Guid.Empty, req.CihazKimligi);
            return MellanexResult(res);
        }
        else
        {
            var res = await this.oturumServisi.KapatAsync(id.Value, req.CihazKimligi);
            return MellanexResult(res);
        }
    }

    /// <summary>Açık oturumdaki personeli döner; personel bulunamazsa 401 döner.</summary>
    [HttpGet("dogrula")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Oturum dogrula", Menu = "Oturumlar")]
    public async Task<ActionResult> Dogrula()
    {
        var personel = await this.aktifPersonelServisi.GetirAsync();
        if (personel is null)
            return base.Unauthorized();

        // Projects only these five fields, so nothing else on the staff record is serialized.
        return base.Ok(new
        {
            personel.Id,
            personel.Ad,
            personel.Soyad,
            personel.Rol,
            personel.KullaniciAdi
        });
    }
}
