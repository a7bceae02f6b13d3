using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Bir adisyonun ya da pazar yeri siparişinin teslimat (paket/gel-al/adrese servis) sürecini temsil eden iş nesnesi.
/// </summary>
public class Teslimat : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }

    /// <summary>Şube içi okunabilir sıra no (yazdırma/takip).</summary>
    public long TeslimatNo { get; set; }

    /// <summary>Adisyon kaynaklı teslimatlarda dolu.</summary>
    public Guid? AdisyonId { get; set; }
    /// <summary>Pazar yeri kaynaklı teslimatlarda dolu.</summary>
    public Guid? PazarYeriSiparisId { get; set; }

    /// <summary>Atanan kurye. Henüz kurye atanmadıysa null.</summary>
    public Guid? KuryeId { get; set; }

    /// <summary>
    /// New deliveries start as Bekliyor and are assumed to come from an adisyon unless Kaynak is
    /// set otherwise.
    /// </summary>
    public TeslimatDurumu Durum { get; set; } = TeslimatDurumu.Bekliyor;
    public TeslimatKaynagi Kaynak { get; set; } = TeslimatKaynagi.Adisyon;

    // Müşteri bilgileri
    public string? MusteriAdi { get; set; }
    public string? MusteriTelefon { get; set; }
    public string? MusteriAdres { get; set; }

    // Coğrafi bilgiler
    public double? Enlem { get; set; }
    public double? Boylam { get; set; }
    /// <summary>
    /// Distance in metres and duration in minutes; both stay null when no route has been computed.
    /// </summary>
    public int? MesafeMetre { get; set; }
    public int? TahminiSureDk { get; set; }

    /// <summary>
    /// Amount to collect at the door; the split actually taken is recorded in Odemeler.
    /// </summary>
    public decimal TahsilatTutari { get; set; }

    /// <summary>Kapıda ödemede kullanılan ödeme tipi; seçilmediyse null.</summary>
    public Guid? OdemeTipiId { get; set; }

    /// <summary>
    /// Marks an order already paid before delivery, as opposed to one paid at the door via
    /// OdemeTipiId.
    /// </summary>
    public bool OnOdemeliMi { get; set; }

    public string? Not { get; set; }

    /// <summary>İptal/başarısız teslimat nedeni, serbest metin.</summary>
    public string? BasarisizlikNedeni { get; set; }

    /// <summary>
    /// Creation time is held in UTC, while the assignment, departure and delivery times below carry
    /// no UTC suffix.
    /// </summary>
    public DateTime OlusturmaTarihiUtc { get; set; }
    /// <summary>
    /// Stays null until a courier is assigned, alongside KuryeId.
    /// </summary>
    public DateTime? AtamaTarihi { get; set; }
    public DateTime? YolaCikisTarihi { get; set; }
    public DateTime? TeslimTarihi { get; set; }

    /// <summary>Kuryenin otomatik atamayla mı atandığı.</summary>
    public bool OtomatikAtandiMi { get; set; }

    public virtual Adisyon? Adisyon { get; set; }
    public virtual PazarYeriSiparis? PazarYeriSiparis { get; set; }
    public virtual Kurye? Kurye { get; set; }
    public virtual OdemeTipi? OdemeTipi { get; set; }

    /// <summary>Teslimatta alınan ödemelerin dağılımı.</summary>
    public virtual ICollection<TeslimatOdeme> Odemeler { get; set; } = new List<TeslimatOdeme>();
}
