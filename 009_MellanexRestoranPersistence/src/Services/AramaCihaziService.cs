/*
 * Maps call-device entities to and from DTOs for the shared CRUD base, which gets the table, the
 * projection and the entity mapping from these overrides. Incoming values are normalised before
 * they are stored. Undefined device types become UsbModem, port and address are kept only for
 * network devices, and blank text becomes null.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Services.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using System.Linq.Expressions;

namespace Mellanex.Restoran.Persistence.Services;

public class AramaCihaziService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : RestoranCrudServisi<AramaCihazi, AramaCihaziReq, AramaCihaziRes>(context, localizer, olayYayinServisi), IAramaCihaziService
{
    protected override DbSet<AramaCihazi> Table => _context.AramaCihazlari;

    /// <summary>
    /// This is an expression rather than a method, so it can be used in queries. Aktif is read from
    /// RowIsActive.
    /// </summary>
    protected override Expression<Func<AramaCihazi, AramaCihaziRes>> ToDto()
        => entity => new AramaCihaziRes
        {
            Id = entity.Id,
            Ad = entity.Ad,
            Tip = entity.Tip,
            AgPortu = entity.AgPortu,
            CihazAdresi = entity.CihazAdresi,
            HatNumarasi = entity.HatNumarasi,
            Aktif = entity.RowIsActive,
        };

    protected override Task ToEntityAsync(ref AramaCihazi entity, AramaCihaziReq dto)
    {
        entity.Ad = dto.Ad.Trim();
        // A type value outside the enum, such as one cast from 99, is stored as UsbModem.
        entity.Tip = Enum.IsDefined(dto.Tip) ? dto.Tip : AramaCihaziTipi.UsbModem;
        // For any non-network type the port is set to 0 and the address to null, so switching a
        // device away from AgCihazi clears both.
        entity.AgPortu = entity.Tip == AramaCihaziTipi.AgCihazi ? AgPortuCoz(dto.AgPortu) : 0;
        entity.CihazAdresi = entity.Tip == AramaCihaziTipi.AgCihazi ? Kirp(dto.CihazAdresi) : null;
        entity.HatNumarasi = Kirp(dto.HatNumarasi);
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Ports outside 1–65535 fall back to 3520. For example, 0 or 70000 gives 3520, while 8080 is
    /// kept.
    /// </summary>
    private static int AgPortuCoz(int port)
        => port is > 0 and <= 65535 ? port : 3520;

    /// <summary>
    /// Both null and whitespace-only input give null. Other input is trimmed, so " 5551 " becomes
    /// "5551".
    /// </summary>
    private static string? Kirp(string? deger)
        => string.IsNullOrWhiteSpace(deger) ? null : deger.Trim();
}
