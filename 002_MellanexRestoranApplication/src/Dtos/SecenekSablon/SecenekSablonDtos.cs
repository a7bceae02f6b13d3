/*
 * Gives a typed view of a template's JSON content. SablonIcerik lists groups, and each SablonGrup
 * carries required and multi-select flags, min and max selection counts, its order and its
 * options. Each SablonSecenek has a name, an extra price and an order.
 */
namespace Mellanex.Restoran.Application.Dtos.SecenekSablon;

/// <summary>Şablon paketlenmiş hâli — gruplar + seçenekler (JSON içeriğinin tipli görünümü).</summary>
public class SablonIcerik
{
    public List<SablonGrup> Gruplar { get; set; } = new();
}

public class SablonGrup
{
    public string Ad { get; set; } = string.Empty;
    public bool Zorunlu { get; set; }
    public bool CokluSecim { get; set; }
    public short EnAzSecim { get; set; }
    public short EnCokSecim { get; set; }
    public short Sira { get; set; }
    public List<SablonSecenek> Secenekler { get; set; } = new();
}

public class SablonSecenek
{
    public string Ad { get; set; } = string.Empty;
    public decimal EkFiyat { get; set; }
    public short Sira { get; set; }
}
