using System;
using System.Threading.Tasks;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Etiket/kod üretici.
/// </summary>
public interface IKodUretimServisi
{
    /// <summary>Bu varlık ve kapsam için kullanımda olmayan sıradaki kodu üretir.</summary>
    Task<string> SonrakiKoduUretAsync(KodluVarlik varlik, Guid? kapsamId, Func<string, Task<bool>> kullanimdaMi);
}
