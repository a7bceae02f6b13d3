/*
 * Loads one cash session's non-deleted CariHareketleri rows of type Tahsilat and turns each into a
 * KasaTahsilatSatiri holding three flags taken from its payment type, plus its amount.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mellanex.Restoran.Persistence.Services;

public partial class RaporServisi : IRaporServisi
{
    private async Task<List<KasaTahsilatSatiri>> CariTahsilatSatirlariGetirAsync(Guid kasaOturumId)
    {
        // A row with no OdemeTipi gets NakitMi false, CariMi false and KasayaGirer true, and its
        // Tutar is still returned.
        return await _context.CariHareketleri
            .Where(w => w.KasaOturumId == kasaOturumId && w.Tur == CariHareketTuru.Tahsilat && !w.RowIsDeleted)
            .Select(s => new KasaTahsilatSatiri(
                s.OdemeTipi != null && s.OdemeTipi.NakitMi,
                s.OdemeTipi != null && s.OdemeTipi.CariMi,
                s.OdemeTipi == null || s.OdemeTipi.KasayaGirer,
                s.Tutar))
            .ToListAsync();
    }
}
