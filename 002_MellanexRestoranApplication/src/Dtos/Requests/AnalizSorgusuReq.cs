/*
 * Query with a required date range, a Modul defaulting to RaporModulu.Restoran and a Kirilim, plus
 * filters that stay null when omitted.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class AnalizSorgusuReq
{
    public DateTime BaslangicTarihi { get; set; }
    public DateTime BitisTarihi { get; set; }
    public RaporModulu Modul { get; set; } = RaporModulu.Restoran;
    public RaporKirilimi Kirilim { get; set; }
    public Guid? UrunId { get; set; }
    public Guid? KategoriId { get; set; }
    public Guid? PersonelId { get; set; }
    public Guid? OdemeTipiId { get; set; }
    public Guid? MasaId { get; set; }
    public Guid? SubeId { get; set; }
    public SatisTipi? SatisTipi { get; set; }
    /// <summary>
    /// Saat and HaftaGunu are plain nullable ints, and this class checks no range on them.
    /// </summary>
    public int? Saat { get; set; }
    public int? HaftaGunu { get; set; }
}
