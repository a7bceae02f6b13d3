/*
 * Preview payload with a FisTipi, a Baslik, ready text lines in Satirlar, a short
 * KarakterGenisligi, and optional YaziciAdi and Barkod strings.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class FisOnizlemeRes : MellanexDto
{
    public FisTipi FisTipi { get; set; }
    public string Baslik { get; set; } = string.Empty;
    /// <summary>
    /// Starts empty, so consumers can iterate it without a null check.
    /// </summary>
    public IList<string> Satirlar { get; set; } = new List<string>();
    public short KarakterGenisligi { get; set; }
    public string? YaziciAdi { get; set; }
    public string? Barkod { get; set; }
}
