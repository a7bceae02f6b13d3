namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>Adisyon iadesinin kalem kalem hesaplanmış kasa toplamları (KDV dahil, negatif işaretli tutarlar).</summary>
public record IadeToplam(decimal AraToplam, decimal KdvTutari, decimal GenelToplam);
