/*
 * Summarises one table for the POS screen with its branch and salon references, salon order,
 * number, capacity, active flag and reservation details, and exposes its Id through
 * IMellanexIdDto.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Masa ekranı (POS) için özet.</summary>
public class MasaRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string MasaNo { get; set; } = string.Empty;
    public Guid SubeId { get; set; }
    public string? SubeAdi { get; set; }
    /// <summary>Bu masanın üzerinde durduğu salonun Id'si.</summary>
    public Guid SalonId { get; set; }
    public string? SalonAdi { get; set; }
    public string? SalonKodu { get; set; }

    /// <summary>
    /// Salon order, table number and capacity are short values, so each ranges up to 32767.
    /// </summary>
    public short SalonSira { get; set; }
    public short Numara { get; set; }
    public short Kapasite { get; set; }
    public bool RezerveMi { get; set; }
    public string? RezerveNotu { get; set; }
    public DateTime? RezerveSaati { get; set; }
    public string? RezerveMusteri { get; set; }
    /// <summary>
    /// RezerveBosDakika is a nullable int, so it can stay unset independently of RezerveMi and the
    /// other reservation fields.
    /// </summary>
    public int? RezerveBosDakika { get; set; }
    public bool Aktif { get; set; }
}
