/*
 * Single-method port that activates a license key and reports the outcome as an
 * EtkinlestirmeSonucu.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Lisans;

/// <summary>Lisans anahtarını etkinleştirme kapısı.</summary>
public interface ILisansEtkinlestirici
{
    Task<EtkinlestirmeSonucu> EtkinlestirAsync(string anahtar, CancellationToken jeton);
}
