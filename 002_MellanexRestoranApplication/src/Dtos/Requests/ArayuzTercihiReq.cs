/*
 * Preference request for one CihazUygulamasi, with a photo flag and short sizes that default to 0.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class ArayuzTercihiReq : MellanexDto
{
    public CihazUygulamasi Uygulama { get; set; }
    public bool UrunFotograflari { get; set; }
    public short UrunSutunSayisi { get; set; }

    /// <summary>Numpad düğmesinin ölçeği.</summary>
    public short NumpadOlcegi { get; set; }

    /// <summary>
    /// The panel positions default to Sag and Ust when the request omits them.
    /// </summary>
    public PanelKonumu AdisyonKonumu { get; set; } = PanelKonumu.Sag;
    public KategoriKonumu KategoriKonumu { get; set; } = KategoriKonumu.Ust;
}
