using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.EDonusum;

/// <summary>
/// E-belge aktarıcısıyla entegrasyon için port (hexagonal). UBL-TR XML üretimi
/// ortaktır; gönderim/durum/iptal sağlayıcıya göredir (adaptör).
/// </summary>
public interface IEBelgeSaglayici
{
    /// <summary>
    /// The provider type this adapter serves; IEBelgeSaglayiciSecici.Sec picks an adapter by this
    /// value.
    /// </summary>
    EBelgeSaglayici Saglayici { get; }

    /// <summary>
    /// Sending, status and cancellation go through the adapter. The request carries its own
    /// credentials in Kimlik; the other calls take them as a parameter.
    /// </summary>
    Task<EBelgeGonderimSonucu> GonderAsync(EBelgeGonderimIstegi istek, CancellationToken cancellationToken = default);

    /// <summary>
    /// The document is identified by its ETTN, not by the document number.
    /// </summary>
    Task<EBelgeDurumSonucu> DurumSorgulaAsync(
        Guid ettn, EBelgeSaglayiciKimlik kimlik, CancellationToken cancellationToken = default);

    /// <summary>
    /// The reason text is passed to the provider together with the ETTN.
    /// </summary>
    Task<EBelgeGonderimSonucu> IptalEtAsync(
        Guid ettn, string neden, EBelgeSaglayiciKimlik kimlik, CancellationToken cancellationToken = default);

    /// <summary>Alıcı e-belge sicilinde mi?</summary>
    Task<bool> MukellefMiAsync(string vknTckn, EBelgeSaglayiciKimlik kimlik, CancellationToken cancellationToken = default);

    /// <summary>
    /// Aktarıcının gelen kutusundaki e-belgeler.
    /// </summary>
    Task<IReadOnlyList<GelenEBelge>> GelenKutusuAsync(DateTime baslangic, DateTime bitis, EBelgeSaglayiciKimlik kimlik, CancellationToken cancellationToken = default);
}

/// <summary>Sağlayıcı türüne göre adaptörü seçer.</summary>
public interface IEBelgeSaglayiciSecici
{
    /// <summary>
    /// Returns the adapter for the given provider type.
    /// </summary>
    IEBelgeSaglayici Sec(EBelgeSaglayici saglayici);
}

/// <summary>
/// Doğrudan e-Fatura mimarisinde GİB'in kendi geçidiyle konuşan adaptör ucu.
/// </summary>
public interface IGibGecidi
{
    /// <summary>İmzalanmış UBL-TR faturanın zarflanmış hali GİB'e gönderilir.</summary>
    Task<EBelgeGonderimSonucu> ZarfGonderAsync(string zarfXml, Guid ettn, bool sandboxMi, CancellationToken cancellationToken = default);

    /// <summary>GİB'den belgenin güncel sonucu alınır.</summary>
    Task<EBelgeDurumSonucu> DurumSorgulaAsync(Guid ettn, bool sandboxMi, CancellationToken cancellationToken = default);

    /// <summary>Fatura için iptal süreci başlatılır.</summary>
    Task<EBelgeGonderimSonucu> IptalAsync(Guid ettn, string neden, bool sandboxMi, CancellationToken cancellationToken = default);

    /// <summary>VKN/TCKN, GİB mükellef sicilinde e-Fatura mükellefi olarak kayıtlı mı?</summary>
    Task<bool> MukellefMiAsync(string vknTckn, CancellationToken cancellationToken = default);

    /// <summary>Gelen kutusundaki faturalar çekilir.</summary>
    Task<IReadOnlyList<GelenEBelge>> GelenKutusuAsync(DateTime baslangic, DateTime bitis, bool sandboxMi, CancellationToken cancellationToken = default);
}
