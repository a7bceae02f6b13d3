/*
 * Holds one StokSayimiRes summary as plain properties. SayilanSatir and FarkliSatir are ints, and
 * ToplamFark and TutarEtkisi are decimals, all stored as set.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class StokSayimiRes : MellanexDto
{
    public Guid Id { get; set; }
    public DateTime SayimTarihi { get; set; }
    public string? PersonelAdi { get; set; }
    public string? Ad { get; set; }
    public StokSayimDurumu Durum { get; set; }
    public string? Aciklama { get; set; }
    public int SayilanSatir { get; set; }
    public int FarkliSatir { get; set; }
    public decimal ToplamFark { get; set; }
    public decimal TutarEtkisi { get; set; }
}
