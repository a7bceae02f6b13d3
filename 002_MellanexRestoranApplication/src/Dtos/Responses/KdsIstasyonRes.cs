/*
 * Describes a kitchen station and one queued item. KdsIstasyonRes is an id-bearing MellanexDto
 * with a short Sira and an optional linked printer. KdsKuyrukRes links an order line back to its
 * order and station, and has nullable timestamps for the later preparation steps.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class KdsIstasyonRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid SubeId { get; set; }
    public string? SubeAdi { get; set; }
    public string Ad { get; set; } = string.Empty;
    public short Sira { get; set; }
    /// <summary>
    /// EkranVarMi and YaziciId are independent, so a station may have a screen, a printer, both or
    /// neither.
    /// </summary>
    public bool EkranVarMi { get; set; }
    public Guid? YaziciId { get; set; }
    public string? YaziciAdi { get; set; }
    public bool Aktif { get; set; }
}

public class KdsKuyrukRes : MellanexDto
{
    public Guid Id { get; set; }
    public Guid AdisyonKalemId { get; set; }
    public Guid AdisyonId { get; set; }
    public long AdisyonNo { get; set; }
    public SatisTipi SatisTipi { get; set; }
    public string? MasaNo { get; set; }
    public string? SalonAdi { get; set; }
    public Guid IstasyonId { get; set; }
    public string? IstasyonAdi { get; set; }
    /// <summary>
    /// Declared non-nullable but initialised with null!, so it holds null until the producer
    /// assigns a name.
    /// </summary>
    public string UrunAdi { get; set; } = null!;
    public decimal Miktar { get; set; }
    public string? MutfakNotu { get; set; }
    /// <summary>
    /// Nullable as well as enumerable, so consumers must handle both null and an empty sequence.
    /// </summary>
    public IEnumerable<string>? Secenekler { get; set; }
    public KdsDurum Durum { get; set; }
    public short Oncelik { get; set; }
    public DateTime KuyrugaGirisTarihi { get; set; }
    public DateTime? HazirlamayaBaslamaTarihi { get; set; }
    public DateTime? HazirTarihi { get; set; }
    public string? HazirlayanPersonelAdi { get; set; }
}
