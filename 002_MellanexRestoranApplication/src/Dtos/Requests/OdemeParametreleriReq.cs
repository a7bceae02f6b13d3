using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>
/// Provider settings; the method defaults to manual entry.
/// </summary>
public class OdemeParametreleriReq
{
    public OdemeSaglayicisi Saglayici { get; set; } = OdemeSaglayicisi.Yok;

    /// <summary>Saglayiciya ozel ham anahtar/deger tablosu (orn. ApiAnahtari, Terminal, Port).</summary>
    public Dictionary<string, string> Parametreler { get; set; } = new();
}
