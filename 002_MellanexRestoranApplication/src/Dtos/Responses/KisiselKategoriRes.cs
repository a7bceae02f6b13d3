/*
 * Row for one CihazUygulamasi with an Ad, a RenkKodu, a short Sira and its KisiselKategoriUrunRes
 * entries; ArayuzTercihiRes nests these in KisiselKategoriler.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;
public class KisiselKategoriRes : MellanexDto
{
    /// <summary>
    /// Has an Id but does not implement IMellanexIdDto, unlike most keyed rows here.
    /// </summary>
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string RenkKodu { get; set; } = string.Empty;
    public CihazUygulamasi Uygulama { get; set; }
    public short Sira { get; set; }
    public IList<KisiselKategoriUrunRes> Urunler { get; set; } = new List<KisiselKategoriUrunRes>();
}
