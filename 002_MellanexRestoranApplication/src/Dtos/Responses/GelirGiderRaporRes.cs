/*
 * Two report shapes. GelirGiderAyRes is one Yil and Ay row with Gelir, Gider and Net;
 * GelirGiderRaporRes wraps the totals, a list of those rows and an AdTutarRes list.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class GelirGiderAyRes : MellanexDto
{
    public int Yil { get; set; }

    public int Ay { get; set; }

    /// <summary>
    /// A string kept alongside Yil and Ay, whose format is set by the producer rather than derived
    /// here.
    /// </summary>
    public string Donem { get; set; } = string.Empty;

    public decimal Gelir { get; set; }

    public decimal Gider { get; set; }

    public decimal Net { get; set; }
}

public class GelirGiderRaporRes : MellanexDto
{
    public decimal ToplamGelir { get; set; }

    public decimal ToplamGider { get; set; }

    public decimal NetKar { get; set; }

    /// <summary>
    /// Both lists start empty through target-typed new(), so they are non-null unless reassigned.
    /// </summary>
    public List<GelirGiderAyRes> AylikSatirlar { get; set; } = new();

    public List<AdTutarRes> GiderTuruKirilimi { get; set; } = new();
}
