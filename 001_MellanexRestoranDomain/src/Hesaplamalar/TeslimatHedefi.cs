namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>Paket teslimat hedefi: enlem/boylam.</summary>
public sealed record TeslimatHedefi(double? Enlem, double? Boylam);
