using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Odemeler;

/// <summary>Bir ödeme sağlayıcısının tanımı.</summary>
public sealed record OdemeSaglayiciTanimi(
    OdemeSaglayicisi Saglayici,
    string Ad,
    IReadOnlyList<OdemeTuru> GecerliTurler,
    IReadOnlyList<OdemeParametreTanimi> Parametreler);
