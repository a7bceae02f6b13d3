using System;

namespace Mellanex.Restoran.Application.Dtos.Common;

/// <summary>
/// Kimlikli DTO'lar icin isaretleyici arayuz.
/// </summary>
public interface IMellanexIdDto
{
    /// <summary>
    /// Marker contract for DTOs that carry an identity. The setter lets mapping code assign the
    /// Guid after the object is constructed.
    /// </summary>
    Guid Id { get; set; }
}
