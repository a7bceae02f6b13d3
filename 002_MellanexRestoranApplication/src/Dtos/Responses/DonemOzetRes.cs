/*
 * Summary for one RaporDonemi window between BaslangicTarihi and BitisTarihi, holding ciro totals,
 * counts and averages. These are followed by OncekiBaslangicTarihi to OncekiBitisTarihi with
 * OncekiNetCiro and OncekiAdisyonSayisi, then the Degisim fields. No value is derived inside the
 * class; all are set by the producer.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class DonemOzetRes : MellanexDto
{
    public RaporDonemi Donem { get; set; }

    public DateTime BaslangicTarihi { get; set; }

    public DateTime BitisTarihi { get; set; }

    public decimal NetCiro { get; set; }

    public decimal KdvHaricCiro { get; set; }

    public decimal IndirimToplami { get; set; }

    public decimal IkramToplami { get; set; }

    public int AdisyonSayisi { get; set; }

    public int MisafirSayisi { get; set; }

    public decimal OrtalamaAdisyonTutari { get; set; }

    public decimal KisiBasiOrtalama { get; set; }

    /// <summary>
    /// Nullable int, so a missing value stays null rather than reading as 0.
    /// </summary>
    public int? OrtalamaMasaSuresiDk { get; set; }

    public int IptalAdisyonSayisi { get; set; }

    public decimal IptalTutari { get; set; }

    public DateTime OncekiBaslangicTarihi { get; set; }

    public DateTime OncekiBitisTarihi { get; set; }

    public decimal OncekiNetCiro { get; set; }

    public int OncekiAdisyonSayisi { get; set; }

    public decimal DegisimTutari { get; set; }

    /// <summary>
    /// Nullable decimal while DegisimTutari is not, so a null here can sit next to a concrete
    /// DegisimTutari; display code must handle null.
    /// </summary>
    public decimal? DegisimYuzdesi { get; set; }
}
