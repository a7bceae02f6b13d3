/*
 * Describes a payment provider with its display name, the payment kinds it accepts and its
 * parameter definitions, both lists starting empty.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class OdemeSaglayiciRes
{
    public OdemeSaglayicisi Saglayici { get; set; }
    public string Ad { get; set; } = string.Empty;
    public List<OdemeTuru> GecerliTurler { get; set; } = new();
    public List<OdemeParametreRes> Parametreler { get; set; } = new();
}
