/*
 * Carries one QR order as plain properties, with its lines as QrSiparisKalemi objects from the
 * QrMenu DTO namespace.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.QrMenu;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class QrSiparisRes : MellanexDto
{
    public Guid Id { get; set; }
    public long Sira { get; set; }
    public QrSiparisTipi Tip { get; set; }
    public QrSiparisDurumu Durum { get; set; }
    public string? MasaNo { get; set; }
    public Guid? MasaId { get; set; }
    public string? MusteriAdi { get; set; }
    public string? Telefon { get; set; }
    public string? Adres { get; set; }
    public string? Not { get; set; }
    public decimal Tutar { get; set; }
    /// <summary>
    /// AdisyonId and MasaId are nullable, so an order can exist with neither link set.
    /// </summary>
    public Guid? AdisyonId { get; set; }
    public string? RedNedeni { get; set; }
    public DateTime SiparisTarihi { get; set; }
    /// <summary>
    /// Kalemler starts as an empty collection expression, so an order with no lines reads as an
    /// empty list rather than null.
    /// </summary>
    public List<QrSiparisKalemi> Kalemler { get; set; } = [];
}
