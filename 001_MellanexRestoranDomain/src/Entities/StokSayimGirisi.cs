using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Sayım sırasında bir kalemden girilen tek sayı — aynı kalemi başka cihaz/personel
/// de girebileceğinden kalem başına tek bir "sayılan" değeri yerine bu satırlar toplanır.
/// </summary>
public class StokSayimGirisi : MellanexBaseEntity
{
    public Guid StokSayimiId { get; set; }
    public Guid StokKalemId { get; set; }
    public Guid PersonelId { get; set; }
    public Guid? CihazId { get; set; }

    /// <summary>
    /// One person's count on one device; the counted figure for an item is the sum of these rows.
    /// </summary>
    public decimal Miktar { get; set; }

    public virtual StokSayimi StokSayimi { get; set; } = null!;
    public virtual StokKalem StokKalem { get; set; } = null!;
    public virtual Personel Personel { get; set; } = null!;
}
