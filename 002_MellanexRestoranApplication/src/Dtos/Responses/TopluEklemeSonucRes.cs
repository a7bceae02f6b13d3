/*
 * Bulk result: three counts plus one TopluSatirSonucRes per row, each with its Sira, a success
 * flag, a nullable new Id and a nullable Hata.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class TopluEklemeSonucRes : MellanexDto
{
    /// <summary>
    /// The counts are independent ints, and the class does not tie them to Satirlar.
    /// </summary>
    public int ToplamSatir { get; set; }
    public int BasariliSayisi { get; set; }
    public int HataliSayisi { get; set; }
    public IEnumerable<TopluSatirSonucRes> Satirlar { get; set; } = [];
}

public class TopluSatirSonucRes : MellanexDto
{
    public int Sira { get; set; }
    public bool Basarili { get; set; }
    public Guid? Id { get; set; }
    public string? Hata { get; set; }
}
