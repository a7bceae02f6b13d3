/*
 * Holds a short summary of one session as plain properties. It derives from no base type, and
 * KapanisTarihi stays null until set.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class SayimOturumOzetiRes
{
    public Guid Id { get; set; }
    public string? Ad { get; set; }
    public StokSayimDurumu Durum { get; set; }
    public DateTime SayimTarihi { get; set; }
    public DateTime? KapanisTarihi { get; set; }
    public string? BaslatanAdi { get; set; }
    public int SayilanKalem { get; set; }
    public int GirisSayisi { get; set; }
    public decimal TutarEtkisi { get; set; }
}
