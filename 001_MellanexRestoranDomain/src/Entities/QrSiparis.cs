using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// QR menüden gelip henüz karara bağlanmamış sipariş. Onaylanınca bir
/// adisyona bağlanır, reddedilince red nedeni yazılır.
/// </summary>
public class QrSiparis : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }

    /// <summary>
    /// Gönderen taraftaki kayıt kimliği.
    /// </summary>
    public Guid DisKimlik { get; set; }
    /// <summary>
    /// Siparişin sıra numarası.
    /// </summary>
    public long Sira { get; set; }
    /// <summary>
    /// Whether a table number or an address is filled in depends on the order type.
    /// </summary>
    public QrSiparisTipi Tip { get; set; }
    /// <summary>
    /// The table number is kept as text alongside the optional table id, so an order can carry a
    /// number without a matched table.
    /// </summary>
    public string? MasaNo { get; set; }
    public Guid? MasaId { get; set; }

    public string? MusteriAdi { get; set; }
    public string? Telefon { get; set; }
    public string? Adres { get; set; }
    public string? Not { get; set; }

    /// <summary>Kalemler JSON dizisi olarak: [{ urunId, adet, opsiyon, not }].</summary>
    public string Kalemler { get; set; } = string.Empty;
    /// <summary>Siparişin tutarı — yalnız gösterimdir.</summary>
    public decimal Tutar { get; set; }

    /// <summary>
    /// Every order starts as waiting; the decision date is set when it leaves that state.
    /// </summary>
    public QrSiparisDurumu Durum { get; set; } = QrSiparisDurumu.Bekliyor;
    /// <summary>Onaylandığında bağlanan adisyon.</summary>
    public Guid? AdisyonId { get; set; }
    /// <summary>
    /// Filled only when the order is rejected.
    /// </summary>
    public string? RedNedeni { get; set; }
    public DateTime SiparisTarihi { get; set; }
    public DateTime? KararTarihi { get; set; }

    public virtual Masa? Masa { get; set; }
    public virtual Adisyon? Adisyon { get; set; }
}
