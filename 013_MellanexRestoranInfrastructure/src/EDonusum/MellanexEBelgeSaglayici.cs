/*
 * Sends and tracks e-documents by signing locally and handing transport to an IGibGecidi. Sending
 * checks the seal provider, signs the UBL XML with UblImzalayici, wraps the result with
 * ZarfUreteci and passes the envelope to the gateway. The other operations forward straight to the
 * gateway, passing the identity's SandboxMi flag where the gateway takes one; the taxpayer check
 * passes only the VKN/TCKN.
 */
using Mellanex.Restoran.Application.Abstractions.EDonusum;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.EDonusum;

public class MellanexEBelgeSaglayici : IEBelgeSaglayici
{
    private readonly IMaliMuhurSaglayici _muhur;
    private readonly IGibGecidi _gecidi;

    public MellanexEBelgeSaglayici(IMaliMuhurSaglayici muhur, IGibGecidi gecidi)
    {
        _muhur = muhur;
        _gecidi = gecidi;
    }

    public EBelgeSaglayici Saglayici => EBelgeSaglayici.Mellanex;

    public async Task<EBelgeGonderimSonucu> GonderAsync(EBelgeGonderimIstegi istek, CancellationToken cancellationToken = default)
    {
        // Without a ready seal nothing is signed or sent; the caller gets an unsuccessful result
        // with status Hata instead of an exception.
        if (!_muhur.Hazir)
        {
            return new EBelgeGonderimSonucu
            {
                Basarili = false,
                Durum = EBelgeDurumu.Hata,
                Hata = "Mali mühür hazır değil."
            };
        }

        // The signature covers the unsigned XML. If the document has no </Invoice> closing tag,
        // UblImzalayici returns it unchanged, and that unsigned text is what gets enveloped and
        // stored in ImzaliXml.
        var imzali = UblImzalayici.Imzala(istek.UblXml, _muhur);
        var zarf = ZarfUreteci.Olustur(imzali, istek.Ettn, istek.Kimlik.GondericiVkn);

        var sonuc = await _gecidi.ZarfGonderAsync(zarf, istek.Ettn, istek.Kimlik.SandboxMi, cancellationToken);
        sonuc.ImzaliXml = imzali;
        return sonuc;
    }

    public Task<EBelgeDurumSonucu> DurumSorgulaAsync(Guid ettn, EBelgeSaglayiciKimlik kimlik, CancellationToken cancellationToken = default) =>
        _gecidi.DurumSorgulaAsync(ettn, kimlik.SandboxMi, cancellationToken);

    public Task<EBelgeGonderimSonucu> IptalEtAsync(Guid ettn, string neden, EBelgeSaglayiciKimlik kimlik, CancellationToken cancellationToken = default) =>
        _gecidi.IptalAsync(ettn, neden, kimlik.SandboxMi, cancellationToken);

    public Task<bool> MukellefMiAsync(string vknTckn, EBelgeSaglayiciKimlik kimlik, CancellationToken cancellationToken = default) =>
        _gecidi.MukellefMiAsync(vknTckn, cancellationToken);

    public Task<IReadOnlyList<GelenEBelge>> GelenKutusuAsync(DateTime baslangic, DateTime bitis, EBelgeSaglayiciKimlik kimlik, CancellationToken cancellationToken = default) =>
        _gecidi.GelenKutusuAsync(baslangic, bitis, kimlik.SandboxMi, cancellationToken);
}
