/*
 * Records a PersonelId, an optional KasaId, a Tarih, a Tutar, a Durum defaulting to
 * AvansDurumu.Verildi, an optional Aciklama and Aktif true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class PersonelAvansReq : MellanexDto
{
    public Guid PersonelId { get; set; }
    public Guid? KasaId { get; set; }
    public DateTime Tarih { get; set; }
    public decimal Tutar { get; set; }
    public AvansDurumu Durum { get; set; } = AvansDurumu.Verildi;
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
