/*
 * Handles one POST that applies a privacy setting. The request body and the caller's remote IP go
 * to the privacy service. Only when the service returns a non-null Result are the published QR
 * menus refreshed, and that refresh is awaited before MellanexResult turns the service result into
 * the HTTP response.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Gizlilik;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[Infrastructure.Filters.YetkiDenetimiDisiAttribute]
public class GizlilikController : MellanexController
{
    private IGizlilikServisi _servis;
    private IQrMenuServisi _qrMenu;

    public GizlilikController(IGizlilikServisi servis, IQrMenuServisi qrMenu)
    {
        _servis = servis;
        _qrMenu = qrMenu;
    }

    [HttpPost("anonim-mod")]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Profil), Definition = "Gizlilik ayarı", ActionType = ActionType.Updating)]
    public async Task<ActionResult> AnonimMod([FromBody] AnonimModReq req)
    {
        // RemoteIpAddress is nullable, so a connection with no known address sends an empty string
        // to the service instead of null.
        var ip = HttpContext.Connection.RemoteIpAddress?.ToString() ?? string.Empty;
        var sonuc = await _servis.AyarlaAsync(req, ip);
        // ayar basarili ise (hata degil) QR menu onbellegini sil, sonraki okumada yeni filtre gelsin
        if (sonuc.Result != null) await _qrMenu.YayindakiMenuleriTazeleAsync();
        return MellanexResult(sonuc);
    }
}
