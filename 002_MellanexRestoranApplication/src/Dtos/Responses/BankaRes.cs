/*
 * Record keyed by Id with a required Ad, nullable BankaAdi, Sube, HesapNo, Iban and Aciklama
 * strings, a DovizKodu, a decimal AcilisBakiyesi and an Aktif flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class BankaRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }

    public string? BankaAdi { get; set; }

    public string Ad { get; set; } = string.Empty;

    public string? Sube { get; set; }

    public string? HesapNo { get; set; }

    public string? Iban { get; set; }

    /// <summary>
    /// Defaults to "TRY" when whoever builds this object leaves it unset; no check of the code's
    /// format happens here.
    /// </summary>
    public string DovizKodu { get; set; } = "TRY";

    public decimal AcilisBakiyesi { get; set; }

    public string? Aciklama { get; set; }

    public bool Aktif { get; set; }
}
