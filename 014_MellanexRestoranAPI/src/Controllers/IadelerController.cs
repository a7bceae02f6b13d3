/*
 * Both actions are thin pass-throughs to IIadeServisi restricted to the Yonetici and SubeMuduru
 * roles. Each wraps the service result with MellanexResult without inspecting it, and no module or
 * feature constraint applies at class level.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Iade akisi: fis kodundan iade edilebilir kalemleri getir (GET); secilen kalemleri iade al (POST).
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class IadelerController : MellanexController
{
    private readonly IIadeServisi _iadeServisi;

    public IadelerController(IIadeServisi iadeServisi)
    {
        _iadeServisi = iadeServisi;
    }

    /// <summary>
    /// fisKodu is taken from the path as a raw string; because the segment is required, the route
    /// cannot match with it empty.
    /// </summary>
    [HttpGet("fis/{fisKodu}")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.SubeMuduru)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Iadeler), Definition = "Iade için fis getir", ActionType = ActionType.Reading)]
    public async Task<ActionResult> FisGetir([FromRoute] string fisKodu)
        => MellanexResult(await _iadeServisi.FisGetirAsync(fisKodu));

    /// <summary>
    /// The body reaches IadeAlAsync unchanged, and the controller itself checks nothing about the
    /// chosen lines.
    /// </summary>
    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.SubeMuduru)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Iadeler), Definition = "Iade al", ActionType = ActionType.Writing)]
    public async Task<ActionResult> IadeAl([FromBody] IadeReq req)
        => MellanexResult(await _iadeServisi.IadeAlAsync(req));
}
