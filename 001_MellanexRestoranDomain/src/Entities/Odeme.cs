/*
 * One payment against an adisyon made with a payment type. It records the staff member who took
 * it, an optional Cari it is charged to, the cash handed over and the change, OKC terminal fields,
 * and the OdemeKalem rows that spread it over adisyon lines.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

public class Odeme:MellanexBaseEntity
{
    public Guid AdisyonId { get; set; }
    public Guid OdemeTipiId { get; set; }
    
    /// <summary>
    /// Ödemeyi alan personel.
    /// </summary>
    public Guid AlanPersonelId { get; set; }
    
    /// <summary>
    /// Cariye yazılan ödemelerde ilgili cari.
    /// </summary>
    public Guid? CariId { get; set; }
    /// <summary>
    /// Tutar, OdenenTutar and ParaUstu are three separately stored values, and none of them is
    /// computed from the others in this type.
    /// </summary>
    public decimal Tutar { get; set; }
    
    /// <summary>
    /// Müşterinin verdiği para.
    /// </summary>
    public decimal OdenenTutar { get; set; }

    /// <summary>
    /// Müşteriye verilen para üstü.
    /// </summary>
    public decimal ParaUstu { get; set; }
    public string? Aciklama { get; set; }

    public string? IptalNedeni { get; set; }

    /// <summary>
    /// The Okc* fields are all nullable, so a payment with no terminal transaction leaves them
    /// empty.
    /// </summary>
    public string? OkcTerminalSeriNo { get; set; }
    public string? OkcIslemNo { get; set; }
    public string? OkcOnayKodu { get; set; }
    public string? OkcRrn { get; set; }
    public string? OkcFisNo { get; set; }
    public string? OkcKartMaskesi { get; set; }
    public virtual Adisyon? Adisyon { get; set; }
    public virtual OdemeTipi? OdemeTipi { get; set; } 
    public virtual Personel? AlanPersonel { get; set; }
    public virtual Cari? Cari { get; set; }
    /// <summary>
    /// Kalemler is nullable with no initializer, so it has to be checked for null or assigned
    /// before items are added.
    /// </summary>
    public virtual ICollection<OdemeKalem>? Kalemler { get; set; }
}
