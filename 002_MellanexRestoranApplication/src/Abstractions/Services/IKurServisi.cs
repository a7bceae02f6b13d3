using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>Döviz kuru işleri.</summary>
public interface IKurServisi
{
    /// <summary>Tüm kurlar.</summary>
    Task<IReadOnlyList<KurRes>> TumKurlarAsync(CancellationToken iptal = default);

    /// <summary>Tek kur (yoksa null).</summary>
    Task<KurRes?> KurGetirAsync(string kod, CancellationToken iptal = default);
}
