/*
 * Builds a UBL-TR invoice XML string from a UblFaturaModeli in one pass. Uret assembles the root
 * Invoice element and calls the private builders for the two parties, the document tax total, the
 * monetary totals and one InvoiceLine per item. The only computation is grouping line tax by rate;
 * every other total is copied from the model. Each amount goes through Tutar, so numbers always
 * have two decimals and a dot separator whatever the thread culture.
 */
using System.Globalization;
using System.Xml.Linq;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.EBelge;

/// <summary>
/// <see cref="UblFaturaModeli"/>'nden UBL-TR 1.2 Invoice XML'i üretir; UBL-TR'nin temel alanlarını
/// ve KDV toplamlarını yazar.
/// </summary>
public static class UblTrUreteci
{
    /// <summary>
    /// These are declared with the cbc and cac prefixes on the root in Uret, so child elements in
    /// the output use those prefixes.
    /// </summary>
    private static readonly XNamespace Inv = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
    private static readonly XNamespace Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
    private static readonly XNamespace Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";

    /// <summary>
    /// Written in every TaxScheme by VergiKategorisi, for both document and line subtotals.
    /// </summary>
    private const string KdvTipKodu = "0015";
    private const string ParaBirimiOznitelik = "currencyID";

    /// <summary>
    /// Children appear in the output in the order listed here. LineCountNumeric is Kalemler.Count,
    /// and each line ID comes from the item's own Sira. IssueDate and IssueTime are the two halves
    /// of Tarih with no time-zone conversion, so 14:05:09 is written as 14:05:09.
    /// </summary>
    public static string Uret(UblFaturaModeli model)
    {
        var belge = new XDocument(
            new XDeclaration("1.0", "UTF-8", null),
            new XElement(Inv + "Invoice",
                new XAttribute(XNamespace.Xmlns + "cbc", Cbc.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "cac", Cac.NamespaceName),
                new XElement(Cbc + "UBLVersionID", "2.1"),
                new XElement(Cbc + "CustomizationID", "TR1.2"),
                new XElement(Cbc + "ProfileID", ProfilKodu(model.Senaryo)),
                new XElement(Cbc + "ID", model.BelgeNo),
                new XElement(Cbc + "CopyIndicator", "false"),
                new XElement(Cbc + "UUID", model.Ettn.ToString()),
                new XElement(Cbc + "IssueDate", model.Tarih.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                new XElement(Cbc + "IssueTime", model.Tarih.ToString("HH:mm:ss", CultureInfo.InvariantCulture)),
                new XElement(Cbc + "InvoiceTypeCode", "SATIS"),
                new XElement(Cbc + "DocumentCurrencyCode", model.ParaBirimi),
                new XElement(Cbc + "LineCountNumeric", model.Kalemler.Count),
                new XElement(Cac + "AccountingSupplierParty", TarafElemani(model.Gonderici)),
                new XElement(Cac + "AccountingCustomerParty", TarafElemani(model.Alici)),
                BelgeVergiToplami(model),
                ParasalToplam(model),
                model.Kalemler.Select((kalem, sira) => SatirElemani(kalem, model.ParaBirimi))));

        // XDocument.ToString omits the declaration, so it is prepended by hand. DisableFormatting
        // keeps the XML on one unindented line. The caller must write the string as UTF-8 to match
        // the declaration.
        return belge.Declaration + Environment.NewLine + belge.ToString(SaveOptions.DisableFormatting);
    }

    /// <summary>
    /// TicariFatura and EArsiv have their own codes; any other value, including undefined enum
    /// values, falls back to TEMELFATURA.
    /// </summary>
    private static string ProfilKodu(EBelgeSenaryo senaryo) => senaryo switch
    {
        EBelgeSenaryo.TicariFatura => "TICARIFATURA",
        EBelgeSenaryo.EArsiv => "EARSIVFATURA",
        _ => "TEMELFATURA"
    };

    /// <summary>
    /// Taraf kimliği: VKN doluysa <c>schemeID</c>="VKN", değilse "TCKN" yazılır.
    /// </summary>
    private static XElement TarafElemani(UblTaraf taraf)
    {
        // A null, empty or whitespace Vkn selects the TCKN branch. A null Tckn then gives an empty
        // ID rather than a missing element.
        var kimlik = !string.IsNullOrWhiteSpace(taraf.Vkn)
            ? new XElement(Cac + "PartyIdentification",
                new XElement(Cbc + "ID", new XAttribute("schemeID", "VKN"), taraf.Vkn))
            : new XElement(Cac + "PartyIdentification",
                new XElement(Cbc + "ID", new XAttribute("schemeID", "TCKN"), taraf.Tckn ?? string.Empty));

        // Null optional fields become empty elements, so every Party has the same structure.
        // VergiDairesi is written as the TaxScheme Name.
        return new XElement(Cac + "Party",
            kimlik,
            new XElement(Cac + "PartyName", new XElement(Cbc + "Name", taraf.Unvan)),
            new XElement(Cac + "PostalAddress",
                new XElement(Cbc + "StreetName", taraf.Adres ?? string.Empty),
                new XElement(Cbc + "CitySubdivisionName", taraf.Ilce ?? string.Empty),
                new XElement(Cbc + "CityName", taraf.Il ?? string.Empty),
                new XElement(Cac + "Country", new XElement(Cbc + "Name", taraf.Ulke))),
            new XElement(Cac + "PartyTaxScheme",
                new XElement(Cac + "TaxScheme", new XElement(Cbc + "Name", taraf.VergiDairesi ?? string.Empty))));
    }

    /// <summary>
    /// The header TaxAmount is model.KdvToplam as given, while the subtotals are summed from the
    /// lines, so the two match only if the caller keeps them consistent. With no lines, TaxTotal
    /// holds only the header amount.
    /// </summary>
    private static XElement BelgeVergiToplami(UblFaturaModeli model)
    {
        // Groups by exact rate and sorts ascending. Lines at rate 10 (Matrah 100, KDV 10), rate 20
        // (50, 10) and rate 10 (200, 20) give subtotals 10 → 300.00/30.00 and 20 → 50.00/10.00.
        var alt = model.Kalemler
            .GroupBy(k => k.KdvOrani)
            .OrderBy(g => g.Key)
            .Select(g => new XElement(Cac + "TaxSubtotal",
                new XElement(Cbc + "TaxableAmount", new XAttribute(ParaBirimiOznitelik, model.ParaBirimi), Tutar(g.Sum(k => k.Matrah))),
                new XElement(Cbc + "TaxAmount", new XAttribute(ParaBirimiOznitelik, model.ParaBirimi), Tutar(g.Sum(k => k.KdvTutari))),
                new XElement(Cbc + "Percent", Tutar(g.Key)),
                VergiKategorisi()));

        return new XElement(Cac + "TaxTotal",
            new XElement(Cbc + "TaxAmount", new XAttribute(ParaBirimiOznitelik, model.ParaBirimi), Tutar(model.KdvToplam)),
            alt);
    }

    /// <summary>
    /// LineExtensionAmount and TaxExclusiveAmount both come from Matrah, and TaxInclusiveAmount and
    /// PayableAmount both come from GenelToplam.
    /// </summary>
    private static XElement ParasalToplam(UblFaturaModeli model)
    {
        return new XElement(Cac + "LegalMonetaryTotal",
            new XElement(Cbc + "LineExtensionAmount", new XAttribute(ParaBirimiOznitelik, model.ParaBirimi), Tutar(model.Matrah)),
            new XElement(Cbc + "TaxExclusiveAmount", new XAttribute(ParaBirimiOznitelik, model.ParaBirimi), Tutar(model.Matrah)),
            new XElement(Cbc + "TaxInclusiveAmount", new XAttribute(ParaBirimiOznitelik, model.ParaBirimi), Tutar(model.GenelToplam)),
            new XElement(Cbc + "PayableAmount", new XAttribute(ParaBirimiOznitelik, model.ParaBirimi), Tutar(model.GenelToplam)));
    }

    /// <summary>
    /// The line tax appears twice, in TaxTotal and in its single TaxSubtotal at the line's own
    /// rate, both taken from KdvTutari. Miktar also goes through Tutar, so a quantity of 1.5 is
    /// written as 1.50.
    /// </summary>
    private static XElement SatirElemani(UblKalem kalem, string paraBirimi)
    {
        return new XElement(Cac + "InvoiceLine",
            new XElement(Cbc + "ID", kalem.Sira),
            new XElement(Cbc + "InvoicedQuantity", new XAttribute("unitCode", kalem.BirimKodu), Tutar(kalem.Miktar)),
            new XElement(Cbc + "LineExtensionAmount", new XAttribute(ParaBirimiOznitelik, paraBirimi), Tutar(kalem.Matrah)),
            new XElement(Cac + "TaxTotal",
                new XElement(Cbc + "TaxAmount", new XAttribute(ParaBirimiOznitelik, paraBirimi), Tutar(kalem.KdvTutari)),
                new XElement(Cac + "TaxSubtotal",
                    new XElement(Cbc + "TaxableAmount", new XAttribute(ParaBirimiOznitelik, paraBirimi), Tutar(kalem.Matrah)),
                    new XElement(Cbc + "TaxAmount", new XAttribute(ParaBirimiOznitelik, paraBirimi), Tutar(kalem.KdvTutari)),
                    new XElement(Cbc + "Percent", Tutar(kalem.KdvOrani)),
                    VergiKategorisi())),
            new XElement(Cac + "Item", new XElement(Cbc + "Name", kalem.Ad)),
            new XElement(Cac + "Price",
                new XElement(Cbc + "PriceAmount", new XAttribute(ParaBirimiOznitelik, paraBirimi), Tutar(kalem.BirimFiyat))));
    }

    private static XElement VergiKategorisi()
    {
        return new XElement(Cac + "TaxCategory",
            new XElement(Cac + "TaxScheme",
                new XElement(Cbc + "Name", "KDV"),
                new XElement(Cbc + "TaxTypeCode", KdvTipKodu)));
    }

    /// <summary>
    /// Uses the invariant culture, so 1234.5 becomes 1234.50 and not a comma form. Extra decimals
    /// are rounded, so 12.3456 becomes 12.35.
    /// </summary>
    private static string Tutar(decimal deger) => deger.ToString("0.00", CultureInfo.InvariantCulture);
}
