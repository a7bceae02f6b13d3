/*
 * Entry inside KisiselKategoriRes.Urunler, pointing at an UrunId, with optional UrunAdi, UrunKodu
 * and RenkKodu strings, a decimal Fiyat, a FotoVarMi flag and its own Sira.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;
public class KisiselKategoriUrunRes : MellanexDto
{
    public Guid UrunId { get; set; }
    public string? UrunAdi { get; set; }
    public string? UrunKodu { get; set; }
    public decimal Fiyat { get; set; }
    /// <summary>
    /// Nullable, while the parent KisiselKategoriRes.RenkKodu is non-nullable and defaults to
    /// empty.
    /// </summary>
    public string? RenkKodu { get; set; }
    public bool FotoVarMi { get; set; }
    public short Sira { get; set; }
}
