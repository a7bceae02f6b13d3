namespace Mellanex.Restoran.Application.Dtos.Lisans;

/// <summary>
/// Yerel restoran şubelerinin lisans şubelerine göre senkron sonucu.
/// </summary>
public record SubeSenkronSonucu(int Toplam, int Eklenen, int PasifeAlinan, int Guncellenen);
