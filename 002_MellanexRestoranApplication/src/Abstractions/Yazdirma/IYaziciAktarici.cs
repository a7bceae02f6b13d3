/*
 * Printer transport contract: each implementation reports its YaziciTip and sends a byte payload
 * to a given printer.
 */
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Yazdirma;

public interface IYaziciAktarici
{
    YaziciTip Tip { get; }

    Task GonderAsync(Yazici yazici, byte[] veri, CancellationToken cancellationToken = default);
}
