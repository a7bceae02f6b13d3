/*
 * Response shape for one set of interface preferences. It holds enum choices, two short numeric
 * settings, a UrunFotograflari flag and a nested list of KisiselKategoriRes.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;
public class ArayuzTercihiRes : MellanexDto
{
    public CihazUygulamasi Uygulama { get; set; }
    public PanelKonumu AdisyonKonumu { get; set; }
    public KategoriKonumu KategoriKonumu { get; set; }
    public bool UrunFotograflari { get; set; }
    public short UrunSutunSayisi { get; set; }
    public short NumpadOlcegi { get; set; }
    /// <summary>
    /// Starts as an empty List, so readers can iterate it without a null check unless a caller
    /// assigns null.
    /// </summary>
    public IList<KisiselKategoriRes> KisiselKategoriler { get; set; } = new List<KisiselKategoriRes>();
}
