/*
 * Resolves the id of the device making the current request from its device-identity header by
 * looking up a non-deleted device record. The result is cached for the lifetime of the service
 * instance.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public class AktifCihazServisi : IAktifCihazServisi
{
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly RestoranDbContext _context;
    private Guid? _cozulen;
    private bool _cozuldu;

    public AktifCihazServisi(IHttpContextAccessor httpContextAccessor, RestoranDbContext context)
    {
        _httpContextAccessor = httpContextAccessor;
        _context = context;
    }

    public async Task<Guid?> CihazIdGetirAsync()
    {
        if (_cozuldu)
            return _cozulen;

        // The flag is set before the lookup, so a missing header or an unknown device is cached as
        // null and later calls skip the query.
        _cozuldu = true;
        var kimlik = _httpContextAccessor.HttpContext?.Request.Headers["X-Cihaz-Kimligi"].ToString();
        if (string.IsNullOrWhiteSpace(kimlik))
            return _cozulen = null;

        // Global filters are bypassed and only deleted rows are excluded, so an inactive device
        // still resolves.
        return _cozulen = await _context.Cihazlar
            .IgnoreQueryFilters()
            .Where(w => w.CihazKimligi == kimlik && !w.RowIsDeleted)
            .Select(s => (Guid?)s.Id)
            .FirstOrDefaultAsync();
    }
}
