/*
 * Lists the feature catalog for callers holding the Yonetici role, mapping each catalog entry to a
 * response record.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>Özellik kataloğu. Yalnız Admin erişir; kayıtlar
/// <see cref="IOzellikKatalogu"/> üzerinden listelenir.</summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class OzelliklerController : ControllerBase
{
    private readonly IOzellikKatalogu katalog;

    public OzelliklerController(IOzellikKatalogu katalog)
    {
        this.katalog = katalog;
    }

    [HttpGet("katalog")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Lisans")]
    public ActionResult Katalog()
    {
        // Select is lazy, so the catalog is enumerated only when the response is serialized. Modul
        // and Tur are sent as enum names rather than numbers.
        var kayitlar = this.katalog.Tumu.Select(kayit => new OzellikKatalogRes
        {
            Kod = kayit.Kod,
            Ad = kayit.Ad,
            Modul = kayit.Modul.ToString(),
            Tur = kayit.Tur.ToString(),
            Bit = kayit.Bit,
            UstKod = kayit.UstKod
        });

        return Ok(kayitlar);
    }
}
