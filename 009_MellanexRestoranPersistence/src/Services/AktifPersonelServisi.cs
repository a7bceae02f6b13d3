/*
 * Maps the user authenticated by the auth layer to an active, non-deleted staff record. One method
 * returns the full staff projection and another only its id, each returning null for an anonymous
 * user. A third reports whether any non-deleted staff exist at all.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public class AktifPersonelServisi : IAktifPersonelServisi
{
    private readonly RestoranDbContext _context;
    private readonly ICurrentUserService _currentUserService;

    public AktifPersonelServisi(RestoranDbContext context, ICurrentUserService currentUserService)
    {
        _context = context;
        _currentUserService = currentUserService;
    }

    public async Task<PersonelRes?> GetirAsync()
    {
        var authUserId = _currentUserService.GetUserId();
        if (authUserId == null)
            return null;

        // Global query filters are bypassed and replaced by explicit active and not-deleted
        // checks. If no staff row matches the user, null is returned, just as for an anonymous
        // request.
        return await _context.Personeller
            .IgnoreQueryFilters()
            .Where(w => w.AuthUserId == authUserId.Value && w.RowIsActive && !w.RowIsDeleted)
            .Select(s => new PersonelRes
            {
                Id = s.Id,
                SubeId = s.SubeId,
                AuthUserId = s.AuthUserId,
                PersonelKodu = s.PersonelKodu,
                KullaniciAdi = s.KullaniciAdi,
                Ad = s.Ad,
                Soyad = s.Soyad,
                Rol = s.Rol,
                RolTanimiId = s.RolTanimiId,
                Aktif = s.RowIsActive
            })
            .FirstOrDefaultAsync();
    }

    /// <summary>
    /// Unlike the other queries, this keeps any global query filters and does not check the active
    /// flag, so an inactive but undeleted record still counts.
    /// </summary>
    public Task<bool> KayitliPersonelVarMiAsync() =>
        _context.Personeller.AnyAsync(w => !w.RowIsDeleted);

    /// <summary>
    /// Performs the same lookup as GetirAsync but projects only the id, so none of the other staff
    /// columns are loaded.
    /// </summary>
    public async Task<Guid?> IdGetirAsync()
    {
        var authUserId = _currentUserService.GetUserId();
        if (authUserId == null)
            return null;

        return await _context.Personeller
            .IgnoreQueryFilters()
            .Where(w => w.AuthUserId == authUserId.Value && w.RowIsActive && !w.RowIsDeleted)
            .Select(s => (Guid?)s.Id)
            .FirstOrDefaultAsync();
    }
}
