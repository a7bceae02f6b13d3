/*
 * Wraps a signed invoice in a Zarf element together with the hyphen-free ZarfId and the sender
 * VKN. The document travels as Base64 of its UTF-8 bytes, so its own markup needs no escaping.
 */
using System.Text;

namespace Mellanex.Restoran.Infrastructure.EDonusum;

public static class ZarfUreteci
{
    public static string Olustur(string imzaliFaturaXml, Guid zarfId, string gondericiVkn)
    {
        var base64Belge = Convert.ToBase64String(Encoding.UTF8.GetBytes(imzaliFaturaXml));
        return
            "<Zarf xmlns=\"urn:mellanex:ebelge:zarf\">" +
            $"<ZarfId>{zarfId:N}</ZarfId>" +
            $"<GondericiVkn>{gondericiVkn}</GondericiVkn>" +
            $"<Belge>{base64Belge}</Belge>" +
            "</Zarf>";
    }
}
