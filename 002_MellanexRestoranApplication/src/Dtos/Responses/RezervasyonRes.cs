/*
 * Carries one RezervasyonRes record as plain settable properties. It derives from MellanexDto and
 * implements IMellanexIdDto alongside its Guid Id.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class RezervasyonRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid MisafirId { get; set; }
    public string? MisafirAdi { get; set; }

    public Guid OdaTipiId { get; set; }
    public string? OdaTipiAdi { get; set; }
    /// <summary>
    /// OdaId and OdaNo are nullable while OdaTipiId is not, so a record can carry an OdaTipiId with
    /// no OdaId set.
    /// </summary>
    public Guid? OdaId { get; set; }
    public string? OdaNo { get; set; }

    public DateTime GirisTarihi { get; set; }
    public DateTime CikisTarihi { get; set; }
    /// <summary>
    /// GeceSayisi is stored as given rather than computed from GirisTarihi and CikisTarihi. As a
    /// short it tops out at 32767.
    /// </summary>
    public short GeceSayisi { get; set; }
    public short YetiskinSayisi { get; set; }
    public short CocukSayisi { get; set; }

    public decimal GecelikFiyat { get; set; }
    public decimal ToplamTutar { get; set; }
    public decimal Kapora { get; set; }

    public RezervasyonDurumu Durum { get; set; }
    public RezervasyonKanali Kanal { get; set; }
    public string? Notlar { get; set; }
}
