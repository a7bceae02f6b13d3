/*
 * Carries one StokHareketRes row with its type, source, quantities and linked names as plain
 * settable properties.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class StokHareketRes : MellanexDto
{
    public Guid Id { get; set; }
    public Guid StokKalemId { get; set; }
    public string? StokKalemAdi { get; set; }
    public StokBirim Birim { get; set; }
    public Guid PersonelId { get; set; }
    public string? PersonelAdi { get; set; }
    public Guid? TedarikciId { get; set; }
    public string? TedarikciAdi { get; set; }
    /// <summary>
    /// TedarikciId and AdisyonKalemId are nullable, so a row may link to neither, while PersonelId
    /// is always a non-nullable Guid.
    /// </summary>
    public Guid? AdisyonKalemId { get; set; }
    public StokHareketTipi HareketTipi { get; set; }
    public StokHareketKaynak Kaynak { get; set; }
    public decimal Miktar { get; set; }
    public decimal BirimFiyat { get; set; }
    public decimal OncekiMiktar { get; set; }
    /// <summary>
    /// OncekiMiktar and SonrakiMiktar are stored values. Nothing here checks that SonrakiMiktar
    /// equals OncekiMiktar adjusted by Miktar.
    /// </summary>
    public decimal SonrakiMiktar { get; set; }
    public string? Aciklama { get; set; }
    public DateTime HareketTarihi { get; set; }
}
