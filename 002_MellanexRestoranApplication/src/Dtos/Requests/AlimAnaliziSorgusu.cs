using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>
/// "Rapor / Analiz → Alım Analiz Raporu". Bütün alanlar opsiyonel (boş iken
/// kısıtlama yok).
/// </summary>
public class AlimAnaliziSorgusu : MellanexDto
{
    /// <summary>Belge tarihi alt sınırı (kapsayıcı).</summary>
    public DateTime? BaslangicTarihi { get; set; }

    /// <summary>Belge tarihi üst sınırı (kapsayıcı).</summary>
    public DateTime? BitisTarihi { get; set; }

    /// <summary>Sadece belirli bir tedarikçiye göz at; boşsa tüm olanlar.</summary>
    public Guid? TedarikciId { get; set; }

    /// <summary>Sadece tek bir stok kalemine göz at; boşsa tüm olanlar.</summary>
    public Guid? StokKalemId { get; set; }
}
