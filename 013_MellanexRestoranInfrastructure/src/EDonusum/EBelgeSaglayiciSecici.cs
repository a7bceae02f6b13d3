/*
 * Picks one e-document provider from all registered IEBelgeSaglayici instances by its Saglayici
 * value.
 */
using Mellanex.Restoran.Application.Abstractions.EDonusum;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.EDonusum;

public class EBelgeSaglayiciSecici : IEBelgeSaglayiciSecici
{
    private readonly IEnumerable<IEBelgeSaglayici> _saglayicilar;

    public EBelgeSaglayiciSecici(IEnumerable<IEBelgeSaglayici> saglayicilar)
    {
        _saglayicilar = saglayicilar;
    }

    /// <summary>
    /// The first match in enumeration order wins. With no match it falls back to Test, and First
    /// throws InvalidOperationException if no Test provider is registered either.
    /// </summary>
    public IEBelgeSaglayici Sec(EBelgeSaglayici saglayici)
        => _saglayicilar.FirstOrDefault(s => s.Saglayici == saglayici)
           ?? _saglayicilar.First(s => s.Saglayici == EBelgeSaglayici.Test);
}
