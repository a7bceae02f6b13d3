/*
 * Header stored as "baslik" in each backup archive; restore checks version, business and branch.
 */
namespace Mellanex.Restoran.Persistence.Services.Yedek;

public class YedekBasligi
{
    public int Surum { get; set; }
    public string? IsletmeNo { get; set; }
    public Guid SubeId { get; set; }
    public string? SubeAdi { get; set; }
    public DateTime Tarih { get; set; }
}
