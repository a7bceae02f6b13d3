namespace Mellanex.Restoran.Application.Dtos.Stok;

/// <summary>Taranan GS1 karekodu/prefix çözümlenmiş hâli — mobil tek çağrıda alır.</summary>
public class Gs1EtiketRes
{
    /// <summary>
    /// GTIN read from the scanned code, null when the code carries none.
    /// </summary>
    public string? Gtin { get; set; }
    public string? PartiNo { get; set; }
    public DateTime? SonKullanmaTarihi { get; set; }
    /// <summary>
    /// Null when no stock item matches the scanned code; StokKalemAdi is then null too.
    /// </summary>
    public Guid? StokKalemId { get; set; }
    public string? StokKalemAdi { get; set; }
}
