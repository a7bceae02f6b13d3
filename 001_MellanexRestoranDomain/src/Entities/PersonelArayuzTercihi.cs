using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Personelin POS arayüzüne dair görünüm tercihleri.
/// </summary>
public class PersonelArayuzTercihi:MellanexBaseEntity
{
    /// <summary>
    /// One row per staff member and application pair, by the look of PersonelId and Uygulama.
    /// </summary>
    public Guid PersonelId { get; set; }

    public CihazUygulamasi Uygulama { get; set; }

    /// <summary>
    /// Adisyon alanının hangi tarafta olacağı.
    /// </summary>
    public PanelKonumu AdisyonKonumu { get; set; } = PanelKonumu.Sol;

    /// <summary>
    /// Kategorilerin göründüğü satırın yeri.
    /// </summary>
    public KategoriKonumu KategoriKonumu { get; set;} = KategoriKonumu.Ust;

    /// <summary>
    /// Ürün karelerinde fotoğraf gösterilsin mi.
    /// </summary>
    public bool UrunFotograflari { get; set; }

    /// <summary>
    /// Ürün ızgarasındaki sütun sayısı.
    /// </summary>
    public short UrunSutunSayisi { get; set; }

    /// <summary>
    /// Sayı tuş takımının ölçeği.
    /// </summary>
    public short NumpadOlcegi { get; set; }

    public virtual Personel? Personel { get; set; }
}
