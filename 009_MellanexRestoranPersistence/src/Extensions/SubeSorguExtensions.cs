/*
 * Narrows a branch query to active, undeleted branches with MerkezMi false under the identity's
 * slug. A null SubeIsletmeNo keeps every such branch; otherwise only the matching one is kept.
 */
using System.Linq;
using Mellanex.Restoran.Application.Dtos.Lisans;
using Mellanex.Restoran.Domain.Entities;

namespace Mellanex.Restoran.Persistence.Extensions;

/// <summary>
/// Sube sorgulari icin lisans filtreleri.
/// </summary>
public static class SubeSorguExtensions
{
    public static IQueryable<Sube> LisansaAit(this IQueryable<Sube> sorgu,
        SubeLisansKimligi kimlik)
        => sorgu.Where(w => w.SunucuSlug == kimlik.Slug
            && w.RowIsActive && !w.RowIsDeleted
            && !w.MerkezMi
            && (kimlik.SubeIsletmeNo == null || w.SubeIsletmeNo == kimlik.SubeIsletmeNo));
}
