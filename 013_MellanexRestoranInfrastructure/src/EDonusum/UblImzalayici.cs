using System.Text;

namespace Mellanex.Restoran.Infrastructure.EDonusum;

/// <summary>
/// UBL-TR belgesine, kapanış etiketinden önce aşağıdaki gibi formatlanmış bir
/// MellanexImza bloğu ekler:
///
///   &lt;MellanexImza xmlns="urn:mellanex:ebelge:imza"&gt;
///     &lt;Deger&gt;Base64(imza)&lt;/Deger&gt;
///     &lt;AcikAnahtar&gt;Base64(X509)&lt;/AcikAnahtar&gt;
///   &lt;/MellanexImza&gt;
///
/// imza = RSA/SHA256(UTF-8 UBL XML), imzasız faturanın üzerinden imzalanır.
/// </summary>
public static class UblImzalayici
{
    private const string FaturaKapanis = "</Invoice>";

    public static string Imzala(string ublXml, Application.Abstractions.EDonusum.IMaliMuhurSaglayici muhur)
    {
        // The last occurrence is used so a closing tag appearing earlier, for example in embedded
        // content, is not chosen.
        var konum = ublXml.LastIndexOf(FaturaKapanis, StringComparison.Ordinal);
        if (konum < 0)
        {
            // Without a closing Invoice tag the document is returned unsigned and no error is
            // raised.
            return ublXml;
        }

        // Signature is computed over the whole unsigned XML as UTF-8; a verifier must remove the
        // block byte-for-byte to recheck it.
        var imza = Convert.ToBase64String(muhur.Imzala(Encoding.UTF8.GetBytes(ublXml)));
        var blok =
            "<MellanexImza xmlns=\"urn:mellanex:ebelge:imza\">" +
            $"<Deger>{imza}</Deger>" +
            $"<AcikAnahtar>{muhur.AcikAnahtarBase64}</AcikAnahtar>" +
            "</MellanexImza>";

        return ublXml.Insert(konum, blok);
    }
}
