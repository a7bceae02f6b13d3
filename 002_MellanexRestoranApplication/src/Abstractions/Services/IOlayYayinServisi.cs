/*
 * Declares one method that publishes an event for a command.
 */
using System;
using System.Threading.Tasks;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Komut → olay yayını.
/// </summary>
public interface IOlayYayinServisi
{
    /// <summary>
    /// The payload can be any object; the channel, aggregate type, aggregate id and event type
    /// describe it.
    /// </summary>
    Task YayinlaAsync(OlayKanal kanal, string agregaTipi, Guid agregaId, string olayTipi, object veri);
}
