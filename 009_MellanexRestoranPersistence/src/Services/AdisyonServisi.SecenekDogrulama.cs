/*
 * Validates the option ids chosen for a product on an order line and loads the matching option
 * entities. It reads the product's active option groups with their active option ids, rejects any
 * id outside them, then checks each group's selection count against its minimum and maximum. On
 * any failure it sets BadRequest on the shared status object and returns an empty list. Callers
 * must therefore read the status, not the list, to tell a failure from an empty selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
{
    private async Task<List<UrunSecenek>> SecenekleriDogrulaAsync(
        Guid urunId,
        IEnumerable<Guid> secenekIdleri,
        MellanexResultDto<AdisyonKalemRes> status)
    {
        // A null selection is treated as empty, and duplicates are removed so one option cannot
        // count twice toward a group limit.
        var secilenler = (secenekIdleri ?? Array.Empty<Guid>()).Distinct().ToList();
        var gruplar = await _context.UrunSecenekGruplari
            .Where(w => w.UrunId == urunId && w.RowIsActive && !w.RowIsDeleted)
            .Select(s => new
            {
                s.Zorunlu,
                s.CokluSecim,
                s.EnAzSecim,
                s.EnCokSecim,
                SecenekIdleri = s.Secenekler.Where(x => x.RowIsActive && !x.RowIsDeleted).Select(x => x.Id).ToList()
            })
            .ToListAsync();

        var gecerliIdler = gruplar.SelectMany(s => s.SecenekIdleri).ToHashSet();
        // Only options in this product's active groups are valid, so an option from an inactive
        // group or from another product fails here.
        if (secilenler.Exists(id => !gecerliIdler.Contains(id)))
        {
            status.Set(HttpStatusCode.BadRequest, "Seçilen seçenek bu ürüne ait değil.");
            return new List<UrunSecenek>();
        }

        foreach (var grup in gruplar)
        {
            var secimSayisi = secilenler.Count(id => grup.SecenekIdleri.Contains(id));
            // A positive stored minimum wins; otherwise a required group needs 1, e.g. EnAzSecim 0
            // with Zorunlu true gives 1.
            var enAz = grup.EnAzSecim > 0 ? grup.EnAzSecim : (grup.Zorunlu ? (short)1 : (short)0);
            // With no positive maximum, a multi-select group is effectively unbounded and a
            // single-select group allows 1.
            var enCok = grup.EnCokSecim > 0 ? grup.EnCokSecim : (grup.CokluSecim ? short.MaxValue : (short)1);
            if (secimSayisi < enAz)
            {
                status.Set(HttpStatusCode.BadRequest, "Zorunlu seçenek grubu için seçim yapılmalıdır.");
                return new List<UrunSecenek>();
            }
            if (secimSayisi > enCok)
            {
                status.Set(HttpStatusCode.BadRequest, "Bu seçenek grubunda tek seçim yapılabilir.");
                return new List<UrunSecenek>();
            }
        }

        // With nothing selected, this point is reached only when every group allows zero
        // selections.
        if (secilenler.Count == 0)
            return new List<UrunSecenek>();

        // The ids were already checked against active options, so the active and deleted filters
        // are not repeated.
        return await _context.UrunSecenekleri
            .Where(w => secilenler.Contains(w.Id))
            .ToListAsync();
    }
}
