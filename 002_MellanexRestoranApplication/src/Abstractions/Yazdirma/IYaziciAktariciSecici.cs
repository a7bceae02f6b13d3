/*
 * Picks an IYaziciAktarici by YaziciTip and offers the same send call, which takes a printer and
 * raw bytes.
 */
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Yazdirma;

public interface IYaziciAktariciSecici
{
    IYaziciAktarici Sec(YaziciTip tip);

    Task GonderAsync(Yazici yazici, byte[] veri, CancellationToken cancellationToken = default);
}
